/*
 * Entitas component holding a list of IGameDestroyedListener instances for one entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class GameDestroyedListenerComponent : IComponent
{
    public List<IGameDestroyedListener> value;
}
