/*
 * Turns a ResolveBoard input action into a single ResolveBoard command, but only while the game
 * context has its link-origin flag set. Otherwise the action produces no command.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ResolveBoardInputActionSystem : AbstractInputActionSystem {

    public ResolveBoardInputActionSystem(Contexts contexts) : base(contexts) { }

    protected override ICollector<InputActionEntity> GetTrigger(IContext<InputActionEntity> context) {
        return context.CreateCollector(InputActionMatcher.ResolveBoard);
    }

    protected override bool Filter(InputActionEntity entity) {
        return entity.isResolveBoard;
    }

    protected override bool validate(List<InputActionEntity> entities) {
        return _contexts.game.isLinkOrigin;
    }

    protected override void createCommands(List<InputActionEntity> entities) {
        _contexts.command.CreateResolveBoard();
    }
}
