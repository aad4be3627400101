/*
 * Each cleanup pass destroys every game entity that has the CollisionProxy component.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyCollisionProxyGameSystem : ICleanupSystem {

    readonly IGroup<GameEntity> _group;
    readonly List<GameEntity> _buffer = new List<GameEntity>();

    public DestroyCollisionProxyGameSystem(Contexts contexts) {
        _group = contexts.game.GetGroup(GameMatcher.CollisionProxy);
    }

    public void Cleanup() {
        // Destroying an entity drops it from the group, so the loop walks the snapshot in the
        // reused buffer instead.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
