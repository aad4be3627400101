/*
 * Each cleanup pass clears the Merged flag on every game entity that has it, leaving the entities
 * themselves alive.
 */
using System.Collections.Generic;
using Entitas;

public sealed class RemoveMergedGameSystem : ICleanupSystem {

    readonly IGroup<GameEntity> _group;
    readonly List<GameEntity> _buffer = new List<GameEntity>();

    public RemoveMergedGameSystem(Contexts contexts) {
        _group = contexts.game.GetGroup(GameMatcher.Merged);
    }

    public void Cleanup() {
        // Clearing the flag removes the entity from the Merged group, so the loop iterates the
        // buffered copy instead.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.isMerged = false;
        }
    }
}
