/*
 * Unlocks the shuffle boost once the XP value reported on the game state reaches the configured
 * threshold.
 */
using System.Collections.Generic;
using Entitas;

public sealed class UnlockShuffleBoostSystem : ReactiveSystem<GameStateEntity> {
    readonly Contexts _contexts;

    public UnlockShuffleBoostSystem(Contexts contexts) : base(contexts.gameState) {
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
        // SingleEntity throws unless exactly one entity was collected, so the XP value must live
        // on a single game-state entity.
        int xpEarned = entities.SingleEntity().totalXpEvents.value;
        if (xpEarned >= configService.gameConfig.unlockShuffleBoostAt
            && !_contexts.gameState.isShuffleBoostUnlocked) {
            _contexts.gameState.isShuffleBoostUnlocked = true;
        }
    }
}
