/*
 * Keeps a fractional-time accumulator per cooldown entity in a dictionary. Execute adds deltaTime
 * and ticks the value down once whenever a whole second has built up. Cleanup destroys finished
 * auto-destroy entities and drops their accumulators.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

// Counts cooldowns down by one per second of game time; an autoDestroy one ends its entity at 0.
public sealed class CooldownSystem : IExecuteSystem, ICleanupSystem {

    readonly IGroup<GameStateEntity> _group;
    readonly List<GameStateEntity> _buffer = new List<GameStateEntity>();
    readonly Dictionary<GameStateEntity, float> _elapsed = new Dictionary<GameStateEntity, float>();

    public CooldownSystem(Contexts contexts) {
        _group = contexts.gameState.GetGroup(GameStateMatcher.Cooldown);
    }

    public void Execute() {
        // Iterates a buffered copy of the group, so replacing components during the loop does not
        // disturb it.
        foreach (var e in _group.GetEntities(_buffer)) {
            var cooldown = e.cooldown;
            float elapsed;
            _elapsed.TryGetValue(e, out elapsed);
            elapsed += Time.deltaTime;
            // Ticks at most once per frame and carries the rest: 0.9 plus 0.3 gives 1.2, the value
            // drops by one and 0.2 carries over. At 0, time still accumulates.
            if (elapsed >= 1 && cooldown.value > 0) {
                elapsed -= 1;
                e.ReplaceCooldown(cooldown.value - 1, cooldown.startValue, cooldown.autoDestroy);
            }
            _elapsed[e] = elapsed;
        }
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            if (e.cooldown.value <= 0 && e.cooldown.autoDestroy) {
                _elapsed.Remove(e);
                e.Destroy();
            }
        }
    }
}
