/*
 * Game flag notifying the entity's own listeners when added; cleanup destroys flagged entities.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
[GameState]
[Cleanup(CleanupMode.DestroyEntity)]
[Event(EventTarget.Self, EventType.Added, 150)]
public sealed class DestroyedComponent : IComponent
{
}
