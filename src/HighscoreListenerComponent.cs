/*
 * Entitas component holding a list of IHighscoreListener instances for one entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class HighscoreListenerComponent : IComponent
{
    public List<IHighscoreListener> value;
}
