/*
 * Entitas component holding a list of IHealthListener instances for one entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class HealthListenerComponent : IComponent
{
    public List<IHealthListener> value;
}
