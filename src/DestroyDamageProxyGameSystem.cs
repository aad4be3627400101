/*
 * Each cleanup pass destroys all game entities that carry the DamageProxy component.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyDamageProxyGameSystem : ICleanupSystem {

    readonly IGroup<GameEntity> _group;
    readonly List<GameEntity> _buffer = new List<GameEntity>();

    public DestroyDamageProxyGameSystem(Contexts contexts) {
        _group = contexts.game.GetGroup(GameMatcher.DamageProxy);
    }

    public void Cleanup() {
        // The group is copied into the buffer first, because each Destroy call removes an entity
        // from that group.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
