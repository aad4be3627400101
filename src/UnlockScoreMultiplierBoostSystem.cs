/*
 * Reactive system that unlocks the score multiplier boost once total XP reaches a configured
 * threshold. It runs when TotalXpEvents is added or replaced and sets the unlocked flag only once;
 * later events leave it set.
 */
using System.Collections.Generic;
using Entitas;

public sealed class UnlockScoreMultiplierBoostSystem : ReactiveSystem<GameStateEntity> {
    readonly Contexts _contexts;

    public UnlockScoreMultiplierBoostSystem(Contexts contexts) : base(contexts.gameState) {
        _contexts = contexts;
    }

    static ConfigService configService { get { return AppServices.configService; } }

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.TotalXpEvents);
    }

    protected override bool Filter(GameStateEntity entity) {
        return entity.hasTotalXpEvents;
    }

    protected override void Execute(List<GameStateEntity> entities) {
        int threshold = configService.gameConfig.unlockScoreMultiplierBoostAtAndroid;
        int xpEarned = entities.SingleEntity().totalXpEvents.value;
        // Example: with a threshold of 500, 520 XP sets the flag and 480 leaves it unchanged. The
        // flag check keeps it from being set again.
        if (xpEarned >= threshold
            && !_contexts.gameState.isScoreMultiplierBoostUnlocked) {
            _contexts.gameState.isScoreMultiplierBoostUnlocked = true;
        }
    }
}
