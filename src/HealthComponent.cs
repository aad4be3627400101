/*
 * Two integer health values; only the first raises an event, to its own entity, when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Event(EventTarget.Self, EventType.Added)]
public sealed class HealthComponent : IComponent
{
    public int value;
}

public sealed class MaxHealthComponent : IComponent
{
    public int value;
}
