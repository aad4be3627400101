/*
 * Turns a ResumeGame input action into a ResumeGame command, but only while game state carries a
 * GamePaused component. A resume requested while the game is not paused creates nothing.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ResumeGameInputActionSystem : AbstractInputActionSystem {

    public ResumeGameInputActionSystem(Contexts contexts) : base(contexts) { }

    protected override ICollector<InputActionEntity> GetTrigger(IContext<InputActionEntity> context) {
        return context.CreateCollector(InputActionMatcher.ResumeGame);
    }

    protected override bool Filter(InputActionEntity entity) {
        return entity.isResumeGame;
    }

    protected override bool validate(List<InputActionEntity> entities) {
        return _contexts.gameState.hasGamePaused;
    }

    protected override void createCommands(List<InputActionEntity> entities) {
        _contexts.command.CreateResumeGame();
    }
}
