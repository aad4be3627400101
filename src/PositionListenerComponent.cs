/*
 * Entitas component holding a list of IPositionListener instances for one entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class PositionListenerComponent : IComponent
{
    public List<IPositionListener> value;
}
