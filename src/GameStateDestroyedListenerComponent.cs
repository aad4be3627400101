/*
 * Entitas component holding a list of IGameStateDestroyedListener instances for one entity's
 * listeners.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class GameStateDestroyedListenerComponent : IComponent
{
    public List<IGameStateDestroyedListener> value;
}
