/*
 * Reacts to batches of collected input-action entities: validate judges the whole batch, and
 * createCommands runs only when it passes, so a rejected batch produces nothing.
 */
using System.Collections.Generic;
using Entitas;

public abstract class AbstractInputActionSystem : ReactiveSystem<InputActionEntity> {

    /// <summary>
    /// Kept for subclasses, which reach every context through it.
    /// </summary>
    protected readonly Contexts _contexts;

    protected AbstractInputActionSystem(Contexts contexts) : base(contexts.inputAction) {
        _contexts = contexts;
    }

    protected abstract bool validate(List<InputActionEntity> entities);

    protected abstract void createCommands(List<InputActionEntity> entities);

    protected override void Execute(List<InputActionEntity> entities) {
        if (validate(entities)) {
            createCommands(entities);
        }
    }
}
