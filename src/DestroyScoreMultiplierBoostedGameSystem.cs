/*
 * Each cleanup pass destroys every game entity that has the ScoreMultiplierBoosted component.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyScoreMultiplierBoostedGameSystem : ICleanupSystem {

    readonly IGroup<GameEntity> _group;
    readonly List<GameEntity> _buffer = new List<GameEntity>();

    public DestroyScoreMultiplierBoostedGameSystem(Contexts contexts) {
        _group = contexts.game.GetGroup(GameMatcher.ScoreMultiplierBoosted);
    }

    public void Cleanup() {
        // The buffer holds a copy of the group's members, so destroying them mid-loop does not
        // alter what is iterated.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
