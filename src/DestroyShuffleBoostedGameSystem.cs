/*
 * Each cleanup pass destroys all game entities carrying the ShuffleBoosted component.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyShuffleBoostedGameSystem : ICleanupSystem {

    readonly IGroup<GameEntity> _group;
    readonly List<GameEntity> _buffer = new List<GameEntity>();

    public DestroyShuffleBoostedGameSystem(Contexts contexts) {
        _group = contexts.game.GetGroup(GameMatcher.ShuffleBoosted);
    }

    public void Cleanup() {
        // Looping over the buffered copy matters because every Destroy shrinks the group being
        // read.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
