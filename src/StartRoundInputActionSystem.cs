/*
 * Turns a StartRound input action into a StartRound command without any state check. validate
 * always returns true, so every collected batch creates exactly one command.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartRoundInputActionSystem : AbstractInputActionSystem {


    public StartRoundInputActionSystem(Contexts contexts) : base(contexts) { }

    protected override ICollector<InputActionEntity> GetTrigger(IContext<InputActionEntity> context) {
        return context.CreateCollector(InputActionMatcher.StartRound);
    }

    protected override bool Filter(InputActionEntity entity) {
        return entity.isStartRound;
    }

    protected override bool validate(List<InputActionEntity> entities) {
        return true;
    }

    protected override void createCommands(List<InputActionEntity> entities) {
        _contexts.command.CreateStartRound();
    }
}
