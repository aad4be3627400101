/*
 * Holds an integer damage amount as a data-only entity component.
 */
using Entitas;
using UnityEngine;

public sealed class DamageComponent : IComponent
{
    public int value;
}
