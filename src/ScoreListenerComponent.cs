/*
 * Entitas component holding a list of IScoreListener instances for one entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class ScoreListenerComponent : IComponent
{
    public List<IScoreListener> value;
}
