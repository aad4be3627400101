/*
 * Delivers changes to game-state components to listener objects. Each event has three parts: a
 * listener interface, a component holding a list of such listeners, and a reactive system. The
 * system collects entities that gain the watched component, then calls every listener found on any
 * entity of the matching listener group. GameStateEventSystems bundles the five systems so they
 * run in one step, in the order added. Listeners are not tied to the entity that changed: each is
 * told about every changed entity and receives it as the first argument.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Cooldown is the only event with several values: the current value, the start value and the
/// autoDestroy flag are passed just as stored on the component.
/// </summary>
public interface ICooldownListener { void OnCooldown(GameStateEntity entity, int value, int startValue, bool autoDestroy); }
public interface IPurchasedBoostsListener { void OnPurchasedBoosts(GameStateEntity entity, int value); }
public interface IShuffleBoostNoAdAvailableListener { void OnShuffleBoostNoAdAvailable(GameStateEntity entity); }
public interface IShuffleBoostUnlockedListener { void OnShuffleBoostUnlocked(GameStateEntity entity); }
public interface ITotalXpEventsListener { void OnTotalXpEvents(GameStateEntity entity, int value); }

/// <summary>
/// A list rather than a single listener, so several objects can hang off one listener entity, and
/// each listener in it is called for every event of its kind.
/// </summary>
public sealed class CooldownListenerComponent : IComponent { public List<ICooldownListener> value; }
public sealed class PurchasedBoostsListenerComponent : IComponent { public List<IPurchasedBoostsListener> value; }
public sealed class ShuffleBoostNoAdAvailableListenerComponent : IComponent { public List<IShuffleBoostNoAdAvailableListener> value; }
public sealed class ShuffleBoostUnlockedListenerComponent : IComponent { public List<IShuffleBoostUnlockedListener> value; }
public sealed class TotalXpEventsListenerComponent : IComponent { public List<ITotalXpEventsListener> value; }

/// <summary>
/// A Feature runs its systems in the order they are added, so within one step cooldown listeners
/// are called before purchased-boost, shuffle and XP listeners.
/// </summary>
public sealed class GameStateEventSystems : Feature {

    public GameStateEventSystems(Contexts contexts) {
        Add(new CooldownEventSystem(contexts));
        Add(new PurchasedBoostsEventSystem(contexts));
        Add(new ShuffleBoostNoAdAvailableEventSystem(contexts));
        Add(new ShuffleBoostUnlockedEventSystem(contexts));
        Add(new TotalXpEventsEventSystem(contexts));
    }
}

public sealed class CooldownEventSystem : ReactiveSystem<GameStateEntity> {

    /// <summary>
    /// Every entity that holds a CooldownListener component; it is read afresh in each Execute, so
    /// listeners added between steps are reached.
    /// </summary>
    readonly IGroup<GameStateEntity> _listeners;

    public CooldownEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.CooldownListener);
    }

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.Cooldown);
    }

    /// <summary>
    /// The collector can still hold an entity whose Cooldown was removed again before this system
    /// ran; skipping it keeps e.cooldown from being null below.
    /// </summary>
    protected override bool Filter(GameStateEntity entity) {
        return entity.hasCooldown;
    }

    protected override void Execute(List<GameStateEntity> entities) {
        foreach (var e in entities) {
            // Values are read once per changed entity, so every listener gets the same value,
            // startValue and autoDestroy for it.
            var component = e.cooldown;
            foreach (var listenerEntity in _listeners.GetEntities()) {
                // Calls nest as changed entity, then listener entity, then listener: with two
                // changed entities and three listeners in total, OnCooldown runs six times. A
                // listener must not add to this list from inside the callback, since enumerating a
                // List while it changes throws.
                foreach (var listener in listenerEntity.cooldownListener.value) {
                    listener.OnCooldown(e, component.value, component.startValue, component.autoDestroy);
                }
            }
        }
    }
}

public sealed class PurchasedBoostsEventSystem : ReactiveSystem<GameStateEntity> {

    readonly IGroup<GameStateEntity> _listeners;

    public PurchasedBoostsEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.PurchasedBoostsListener);
    }

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.PurchasedBoosts);
    }

    protected override bool Filter(GameStateEntity entity) {
        return entity.hasPurchasedBoosts;
    }

    protected override void Execute(List<GameStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.purchasedBoosts;
            foreach (var listenerEntity in _listeners.GetEntities()) {
                foreach (var listener in listenerEntity.purchasedBoostsListener.value) {
                    listener.OnPurchasedBoosts(e, component.value);
                }
            }
        }
    }
}

public sealed class ShuffleBoostNoAdAvailableEventSystem : ReactiveSystem<GameStateEntity> {

    readonly IGroup<GameStateEntity> _listeners;

    public ShuffleBoostNoAdAvailableEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.ShuffleBoostNoAdAvailableListener);
    }

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.ShuffleBoostNoAdAvailable);
    }

    protected override bool Filter(GameStateEntity entity) {
        // A flag component with no data, so the event carries only the entity; ShuffleBoostButton
        // clears the flag after showing its message.
        return entity.isShuffleBoostNoAdAvailable;
    }

    protected override void Execute(List<GameStateEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities()) {
                foreach (var listener in listenerEntity.shuffleBoostNoAdAvailableListener.value) {
                    listener.OnShuffleBoostNoAdAvailable(e);
                }
            }
        }
    }
}

public sealed class ShuffleBoostUnlockedEventSystem : ReactiveSystem<GameStateEntity> {

    readonly IGroup<GameStateEntity> _listeners;

    public ShuffleBoostUnlockedEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.ShuffleBoostUnlockedListener);
    }

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.ShuffleBoostUnlocked);
    }

    protected override bool Filter(GameStateEntity entity) {
        return entity.isShuffleBoostUnlocked;
    }

    protected override void Execute(List<GameStateEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities()) {
                foreach (var listener in listenerEntity.shuffleBoostUnlockedListener.value) {
                    listener.OnShuffleBoostUnlocked(e);
                }
            }
        }
    }
}

public sealed class TotalXpEventsEventSystem : ReactiveSystem<GameStateEntity> {

    readonly IGroup<GameStateEntity> _listeners;

    public TotalXpEventsEventSystem(Contexts contexts) : base(contexts.gameState) {
        // UnlockShuffleBoostSystem watches the same TotalXpEvents component through its own
        // collector, so both systems react to one XP change independently.
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.TotalXpEventsListener);
    }

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.TotalXpEvents);
    }

    protected override bool Filter(GameStateEntity entity) {
        return entity.hasTotalXpEvents;
    }

    protected override void Execute(List<GameStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.totalXpEvents;
            foreach (var listenerEntity in _listeners.GetEntities()) {
                foreach (var listener in listenerEntity.totalXpEventsListener.value) {
                    listener.OnTotalXpEvents(e, component.value);
                }
            }
        }
    }
}
