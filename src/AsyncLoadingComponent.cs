/*
 * Unique empty App flag; any listener hears its addition and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[App]
[Unique]
[Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class AsyncLoadingComponent : IComponent
{
}
