/*
 * Generated game-state context API built on a fixed table of component indices. Most state is
 * unique. The context finds its one entity through a single-component group. Replace helpers reuse
 * or create that entity, and flag setters create or destroy a whole entity. Per-entity accessors
 * cast the stored slot, flag properties add or remove empty components, and the Add…Listener
 * methods grow a listener list on the entity. GameController seeds the boost counts and XP total
 * here, and CooldownSystem drives the cooldown entities.
 */
using System.Collections.Generic;
using Entitas;
using static Entitas.Matcher<GameStateEntity>;

/// <summary>
/// Indices into each entity's component array; each must be unique and below TotalComponents. Every
/// listener slot sits right after its data component.
/// </summary>
public static class GameStateComponentsLookup {

    public const int ActivatedBoosts = 0;
    public const int BlockShuffleBoost = 1;
    public const int BoosterTutorialState = 2;
    public const int Cooldown = 3;
    public const int CooldownListener = 4;
    public const int CurrentLinkScore = 5;
    public const int GamePaused = 6;
    public const int PurchasedBoosts = 7;
    public const int PurchasedBoostsListener = 8;
    public const int RoundStarted = 9;
    public const int ScoreMultiplierBoostUnlocked = 10;
    public const int ShuffleBoostNoAdAvailable = 11;
    public const int ShuffleBoostNoAdAvailableListener = 12;
    public const int ShuffleBoostUnlocked = 13;
    public const int ShuffleBoostUnlockedListener = 14;
    public const int TotalXpEvents = 15;
    public const int TotalXpEventsListener = 16;

    /// <summary>
    /// Highest index plus one; the context passes it to its base, so every game-state entity gets
    /// 17 slots.
    /// </summary>
    public const int TotalComponents = 17;
}

public sealed partial class GameStateMatcher {

    /// <summary>
    /// Each matcher needs one component, so any entity carrying it joins the group regardless of
    /// its other components.
    /// </summary>
    public static readonly Matcher<GameStateEntity> ActivatedBoosts = AllOf(GameStateComponentsLookup.ActivatedBoosts);
    public static readonly Matcher<GameStateEntity> BlockShuffleBoost = AllOf(GameStateComponentsLookup.BlockShuffleBoost);
    public static readonly Matcher<GameStateEntity> BoosterTutorialState = AllOf(GameStateComponentsLookup.BoosterTutorialState);
    /// <summary>
    /// CooldownSystem iterates this group, so several cooldown entities may coexist.
    /// </summary>
    public static readonly Matcher<GameStateEntity> Cooldown = AllOf(GameStateComponentsLookup.Cooldown);
    public static readonly Matcher<GameStateEntity> CooldownListener = AllOf(GameStateComponentsLookup.CooldownListener);
    public static readonly Matcher<GameStateEntity> CurrentLinkScore = AllOf(GameStateComponentsLookup.CurrentLinkScore);
    public static readonly Matcher<GameStateEntity> GamePaused = AllOf(GameStateComponentsLookup.GamePaused);
    public static readonly Matcher<GameStateEntity> PurchasedBoosts = AllOf(GameStateComponentsLookup.PurchasedBoosts);
    public static readonly Matcher<GameStateEntity> PurchasedBoostsListener = AllOf(GameStateComponentsLookup.PurchasedBoostsListener);
    public static readonly Matcher<GameStateEntity> RoundStarted = AllOf(GameStateComponentsLookup.RoundStarted);
    public static readonly Matcher<GameStateEntity> ScoreMultiplierBoostUnlocked = AllOf(GameStateComponentsLookup.ScoreMultiplierBoostUnlocked);
    public static readonly Matcher<GameStateEntity> ShuffleBoostNoAdAvailable = AllOf(GameStateComponentsLookup.ShuffleBoostNoAdAvailable);
    public static readonly Matcher<GameStateEntity> ShuffleBoostNoAdAvailableListener = AllOf(GameStateComponentsLookup.ShuffleBoostNoAdAvailableListener);
    public static readonly Matcher<GameStateEntity> ShuffleBoostUnlocked = AllOf(GameStateComponentsLookup.ShuffleBoostUnlocked);
    public static readonly Matcher<GameStateEntity> ShuffleBoostUnlockedListener = AllOf(GameStateComponentsLookup.ShuffleBoostUnlockedListener);
    public static readonly Matcher<GameStateEntity> TotalXpEvents = AllOf(GameStateComponentsLookup.TotalXpEvents);
    public static readonly Matcher<GameStateEntity> TotalXpEventsListener = AllOf(GameStateComponentsLookup.TotalXpEventsListener);
}

public sealed partial class GameStateContext : Context<GameStateEntity> {

    public GameStateContext() : base(GameStateComponentsLookup.TotalComponents) { }

    /// <summary>
    /// GetSingleEntity returns null when no entity has the component and throws when more than one
    /// does, so this state must live on at most one entity.
    /// </summary>
    public GameStateEntity activatedBoostsEntity { get { return GetGroup(GameStateMatcher.ActivatedBoosts).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences the entity directly, so a read before ReplaceActivatedBoosts has created it
    /// fails with a null reference.
    /// </summary>
    public ActivatedBoostsComponent activatedBoosts { get { return activatedBoostsEntity.activatedBoosts; } }

    /// <summary>
    /// Replaces on the existing entity or creates one on first use, so repeated calls keep a single
    /// entity: ReplaceActivatedBoosts(0) then ReplaceActivatedBoosts(1) leave one entity holding 1.
    /// </summary>
    public void ReplaceActivatedBoosts(int newValue) {
        (activatedBoostsEntity ?? CreateEntity()).ReplaceActivatedBoosts(newValue);
    }

    public GameStateEntity blockShuffleBoostEntity { get { return GetGroup(GameStateMatcher.BlockShuffleBoost).GetSingleEntity(); } }

    /// <summary>
    /// This flag lives on a dedicated entity, unlike the value helpers. True creates a new entity
    /// carrying it, and false destroys that entity along with anything else on it. Setting the
    /// current value does nothing.
    /// </summary>
    public bool isBlockShuffleBoost {
        get { return blockShuffleBoostEntity != null; }
        set {
            if (value != (blockShuffleBoostEntity != null)) {
                if (value) { CreateEntity().isBlockShuffleBoost = true; } else { blockShuffleBoostEntity.Destroy(); }
            }
        }
    }

    public GameStateEntity boosterTutorialStateEntity { get { return GetGroup(GameStateMatcher.BoosterTutorialState).GetSingleEntity(); } }
    public BoosterTutorialStateComponent boosterTutorialState { get { return boosterTutorialStateEntity.boosterTutorialState; } }
    /// <summary>
    /// Check this before reading boosterTutorialState, which dereferences a null entity when no
    /// tutorial state is set.
    /// </summary>
    public bool hasBoosterTutorialState { get { return boosterTutorialStateEntity != null; } }

    /// <summary>
    /// Records which boost's tutorial is current through the same reuse-or-create rule; BoostType
    /// declares only Shuffle.
    /// </summary>
    public void ReplaceBoosterTutorialState(BoostType newValue) {
        (boosterTutorialStateEntity ?? CreateEntity()).ReplaceBoosterTutorialState(newValue);
    }

    public GameStateEntity currentLinkScoreEntity { get { return GetGroup(GameStateMatcher.CurrentLinkScore).GetSingleEntity(); } }
    public CurrentLinkScoreComponent currentLinkScore { get { return currentLinkScoreEntity.currentLinkScore; } }
    /// <summary>
    /// Read currentLinkScore only when this is true, since that accessor dereferences the entity
    /// directly.
    /// </summary>
    public bool hasCurrentLinkScore { get { return currentLinkScoreEntity != null; } }

    /// <summary>
    /// Reports only whether the component exists, not its value, so an entity holding
    /// GamePaused(false) still makes this true.
    /// </summary>
    public bool hasGamePaused { get { return GetGroup(GameStateMatcher.GamePaused).GetSingleEntity() != null; } }

    public GameStateEntity purchasedBoostsEntity { get { return GetGroup(GameStateMatcher.PurchasedBoosts).GetSingleEntity(); } }
    public PurchasedBoostsComponent purchasedBoosts { get { return purchasedBoostsEntity.purchasedBoosts; } }

    /// <summary>
    /// GameController seeds this with 0 after the systems are initialized; later calls reuse that
    /// entity.
    /// </summary>
    public void ReplacePurchasedBoosts(int newValue) {
        (purchasedBoostsEntity ?? CreateEntity()).ReplacePurchasedBoosts(newValue);
    }

    /// <summary>
    /// Read-only here: true when one entity carries RoundStarted. Like every single-entity lookup,
    /// it throws if two do.
    /// </summary>
    public bool isRoundStarted { get { return GetGroup(GameStateMatcher.RoundStarted).GetSingleEntity() != null; } }

    public GameStateEntity scoreMultiplierBoostUnlockedEntity { get { return GetGroup(GameStateMatcher.ScoreMultiplierBoostUnlocked).GetSingleEntity(); } }

    /// <summary>
    /// Same dedicated-entity rule as isBlockShuffleBoost: false destroys the whole entity holding
    /// the flag.
    /// </summary>
    public bool isScoreMultiplierBoostUnlocked {
        get { return scoreMultiplierBoostUnlockedEntity != null; }
        set {
            if (value != (scoreMultiplierBoostUnlockedEntity != null)) {
                if (value) { CreateEntity().isScoreMultiplierBoostUnlocked = true; } else { scoreMultiplierBoostUnlockedEntity.Destroy(); }
            }
        }
    }

    public GameStateEntity shuffleBoostNoAdAvailableEntity { get { return GetGroup(GameStateMatcher.ShuffleBoostNoAdAvailable).GetSingleEntity(); } }

    /// <summary>
    /// Same dedicated-entity rule; the flag's presence alone is the state.
    /// </summary>
    public bool isShuffleBoostNoAdAvailable {
        get { return shuffleBoostNoAdAvailableEntity != null; }
        set {
            if (value != (shuffleBoostNoAdAvailableEntity != null)) {
                if (value) { CreateEntity().isShuffleBoostNoAdAvailable = true; } else { shuffleBoostNoAdAvailableEntity.Destroy(); }
            }
        }
    }

    public GameStateEntity shuffleBoostUnlockedEntity { get { return GetGroup(GameStateMatcher.ShuffleBoostUnlocked).GetSingleEntity(); } }

    /// <summary>
    /// Same dedicated-entity rule; toggling true then false creates one entity and destroys it.
    /// </summary>
    public bool isShuffleBoostUnlocked {
        get { return shuffleBoostUnlockedEntity != null; }
        set {
            if (value != (shuffleBoostUnlockedEntity != null)) {
                if (value) { CreateEntity().isShuffleBoostUnlocked = true; } else { shuffleBoostUnlockedEntity.Destroy(); }
            }
        }
    }

    public GameStateEntity totalXpEventsEntity { get { return GetGroup(GameStateMatcher.TotalXpEvents).GetSingleEntity(); } }

    /// <summary>
    /// GameController calls this with 0 at start, and the host's "xp N" line calls it directly with
    /// N cast to int.
    /// </summary>
    public void ReplaceTotalXpEvents(int newValue) {
        (totalXpEventsEntity ?? CreateEntity()).ReplaceTotalXpEvents(newValue);
    }
}

public sealed partial class GameStateEntity : Entity {

    /// <summary>
    /// A plain cast of the slot; Entitas throws when the entity lacks the component, so guard with
    /// a has-check or a matcher.
    /// </summary>
    public ActivatedBoostsComponent activatedBoosts { get { return (ActivatedBoostsComponent)GetComponent(GameStateComponentsLookup.ActivatedBoosts); } }

    /// <summary>
    /// ReplaceComponent adds the component when absent and swaps it when present, so this also
    /// works on a fresh entity.
    /// </summary>
    public void ReplaceActivatedBoosts(int newValue) {
        ReplaceComponent(GameStateComponentsLookup.ActivatedBoosts, new ActivatedBoostsComponent { value = newValue });
    }

    /// <summary>
    /// Entity-level flag: false passes null, which removes only this component, while the context
    /// setter destroys the whole entity.
    /// </summary>
    public bool isBlockShuffleBoost {
        get { return HasComponent(GameStateComponentsLookup.BlockShuffleBoost); }
        set { if (value != isBlockShuffleBoost) { ReplaceComponent(GameStateComponentsLookup.BlockShuffleBoost, value ? new BlockShuffleBoostComponent() : null); } }
    }

    public BoosterTutorialStateComponent boosterTutorialState { get { return (BoosterTutorialStateComponent)GetComponent(GameStateComponentsLookup.BoosterTutorialState); } }

    /// <summary>
    /// Reuse-or-replace on this entity; the context helper decides which entity receives it.
    /// </summary>
    public void ReplaceBoosterTutorialState(BoostType newValue) {
        ReplaceComponent(GameStateComponentsLookup.BoosterTutorialState, new BoosterTutorialStateComponent { value = newValue });
    }

    public CooldownComponent cooldown { get { return (CooldownComponent)GetComponent(GameStateComponentsLookup.Cooldown); } }
    public bool hasCooldown { get { return HasComponent(GameStateComponentsLookup.Cooldown); } }

    /// <summary>
    /// AddComponent throws if the entity already has a cooldown; running cooldowns are updated
    /// through ReplaceCooldown.
    /// </summary>
    public void AddCooldown(int newValue, int newStartValue, bool newAutoDestroy) {
        AddComponent(GameStateComponentsLookup.Cooldown,
            new CooldownComponent { value = newValue, startValue = newStartValue, autoDestroy = newAutoDestroy });
    }

    /// <summary>
    /// Builds a new component from all three fields, so callers must pass startValue and
    /// autoDestroy back in to keep them. CooldownSystem sends value - 1 along with the old
    /// startValue and autoDestroy.
    /// </summary>
    public void ReplaceCooldown(int newValue, int newStartValue, bool newAutoDestroy) {
        ReplaceComponent(GameStateComponentsLookup.Cooldown,
            new CooldownComponent { value = newValue, startValue = newStartValue, autoDestroy = newAutoDestroy });
    }

    public CooldownListenerComponent cooldownListener { get { return (CooldownListenerComponent)GetComponent(GameStateComponentsLookup.CooldownListener); } }

    /// <summary>
    /// The listener list is created on the first call and appended to after that; adding the same
    /// listener twice stores it twice.
    /// </summary>
    public void AddCooldownListener(ICooldownListener value) {
        if (!HasComponent(GameStateComponentsLookup.CooldownListener)) {
            AddComponent(GameStateComponentsLookup.CooldownListener, new CooldownListenerComponent { value = new List<ICooldownListener>() });
        }
        cooldownListener.value.Add(value);
    }

    public CurrentLinkScoreComponent currentLinkScore { get { return (CurrentLinkScoreComponent)GetComponent(GameStateComponentsLookup.CurrentLinkScore); } }

    public PurchasedBoostsComponent purchasedBoosts { get { return (PurchasedBoostsComponent)GetComponent(GameStateComponentsLookup.PurchasedBoosts); } }
    /// <summary>
    /// The presence check to use before reading purchasedBoosts, whose cast otherwise throws.
    /// </summary>
    public bool hasPurchasedBoosts { get { return HasComponent(GameStateComponentsLookup.PurchasedBoosts); } }

    public void ReplacePurchasedBoosts(int newValue) {
        ReplaceComponent(GameStateComponentsLookup.PurchasedBoosts, new PurchasedBoostsComponent { value = newValue });
    }

    public PurchasedBoostsListenerComponent purchasedBoostsListener { get { return (PurchasedBoostsListenerComponent)GetComponent(GameStateComponentsLookup.PurchasedBoostsListener); } }

    /// <summary>
    /// Same lazy list as AddCooldownListener: the entity keeps one listener component however many
    /// listeners join.
    /// </summary>
    public void AddPurchasedBoostsListener(IPurchasedBoostsListener value) {
        if (!HasComponent(GameStateComponentsLookup.PurchasedBoostsListener)) {
            AddComponent(GameStateComponentsLookup.PurchasedBoostsListener, new PurchasedBoostsListenerComponent { value = new List<IPurchasedBoostsListener>() });
        }
        purchasedBoostsListener.value.Add(value);
    }

    public bool isScoreMultiplierBoostUnlocked {
        get { return HasComponent(GameStateComponentsLookup.ScoreMultiplierBoostUnlocked); }
        set { if (value != isScoreMultiplierBoostUnlocked) { ReplaceComponent(GameStateComponentsLookup.ScoreMultiplierBoostUnlocked, value ? new ScoreMultiplierBoostUnlockedComponent() : null); } }
    }

    /// <summary>
    /// Entity-level flag: setting the current value does nothing, and false removes the component.
    /// </summary>
    public bool isShuffleBoostNoAdAvailable {
        get { return HasComponent(GameStateComponentsLookup.ShuffleBoostNoAdAvailable); }
        set { if (value != isShuffleBoostNoAdAvailable) { ReplaceComponent(GameStateComponentsLookup.ShuffleBoostNoAdAvailable, value ? new ShuffleBoostNoAdAvailableComponent() : null); } }
    }

    public ShuffleBoostNoAdAvailableListenerComponent shuffleBoostNoAdAvailableListener { get { return (ShuffleBoostNoAdAvailableListenerComponent)GetComponent(GameStateComponentsLookup.ShuffleBoostNoAdAvailableListener); } }

    /// <summary>
    /// Creates the list on the first call, then appends; there is no removal method among these
    /// members.
    /// </summary>
    public void AddShuffleBoostNoAdAvailableListener(IShuffleBoostNoAdAvailableListener value) {
        if (!HasComponent(GameStateComponentsLookup.ShuffleBoostNoAdAvailableListener)) {
            AddComponent(GameStateComponentsLookup.ShuffleBoostNoAdAvailableListener, new ShuffleBoostNoAdAvailableListenerComponent { value = new List<IShuffleBoostNoAdAvailableListener>() });
        }
        shuffleBoostNoAdAvailableListener.value.Add(value);
    }

    /// <summary>
    /// Entity-level flag; the context setter for the same state creates or destroys a whole entity
    /// instead.
    /// </summary>
    public bool isShuffleBoostUnlocked {
        get { return HasComponent(GameStateComponentsLookup.ShuffleBoostUnlocked); }
        set { if (value != isShuffleBoostUnlocked) { ReplaceComponent(GameStateComponentsLookup.ShuffleBoostUnlocked, value ? new ShuffleBoostUnlockedComponent() : null); } }
    }

    public ShuffleBoostUnlockedListenerComponent shuffleBoostUnlockedListener { get { return (ShuffleBoostUnlockedListenerComponent)GetComponent(GameStateComponentsLookup.ShuffleBoostUnlockedListener); } }

    /// <summary>
    /// Same lazy list pattern: first call adds the component, later calls only append.
    /// </summary>
    public void AddShuffleBoostUnlockedListener(IShuffleBoostUnlockedListener value) {
        if (!HasComponent(GameStateComponentsLookup.ShuffleBoostUnlockedListener)) {
            AddComponent(GameStateComponentsLookup.ShuffleBoostUnlockedListener, new ShuffleBoostUnlockedListenerComponent { value = new List<IShuffleBoostUnlockedListener>() });
        }
        shuffleBoostUnlockedListener.value.Add(value);
    }

    public TotalXpEventsComponent totalXpEvents { get { return (TotalXpEventsComponent)GetComponent(GameStateComponentsLookup.TotalXpEvents); } }
    /// <summary>
    /// True once the context's ReplaceTotalXpEvents has run on this entity; GameController does
    /// that at start.
    /// </summary>
    public bool hasTotalXpEvents { get { return HasComponent(GameStateComponentsLookup.TotalXpEvents); } }

    public void ReplaceTotalXpEvents(int newValue) {
        // Every call writes a fresh component, even when the number is unchanged.
        ReplaceComponent(GameStateComponentsLookup.TotalXpEvents, new TotalXpEventsComponent { value = newValue });
    }

    public TotalXpEventsListenerComponent totalXpEventsListener { get { return (TotalXpEventsListenerComponent)GetComponent(GameStateComponentsLookup.TotalXpEventsListener); } }

    /// <summary>
    /// Listeners are kept in the order added, inside the single listener component on this entity.
    /// </summary>
    public void AddTotalXpEventsListener(ITotalXpEventsListener value) {
        if (!HasComponent(GameStateComponentsLookup.TotalXpEventsListener)) {
            AddComponent(GameStateComponentsLookup.TotalXpEventsListener, new TotalXpEventsListenerComponent { value = new List<ITotalXpEventsListener>() });
        }
        totalXpEventsListener.value.Add(value);
    }
}
