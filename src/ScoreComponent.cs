/*
 * Unique game-state score as an unbounded BigInteger, reported to any listener.
 */
using System.Numerics;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[GameState]
[Unique, Event(EventTarget.Any)]
public sealed class ScoreComponent : IComponent
{
    public BigInteger value;
}
