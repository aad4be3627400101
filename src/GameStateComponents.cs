/*
 * Component types for game state and for command and input-action entities. Single-field
 * components carry one value; empty ones are toggled as flags.
 */
using Entitas;

public sealed class ActivatedBoostsComponent : IComponent { public int value; }
public sealed class BlockShuffleBoostComponent : IComponent { }
public sealed class BoosterTutorialStateComponent : IComponent { public BoostType value; }
public sealed class CurrentLinkScoreComponent : IComponent { public int value; }
/// <summary>
/// Carries a bool, so having the component does not by itself mean paused.
/// </summary>
public sealed class GamePausedComponent : IComponent { public bool value; }
public sealed class RoundStartedComponent : IComponent { }
public sealed class ScoreMultiplierBoostUnlockedComponent : IComponent { }
public sealed class PurchasedBoostsComponent : IComponent { public int value; }
public sealed class ShuffleBoostNoAdAvailableComponent : IComponent { }
public sealed class ShuffleBoostUnlockedComponent : IComponent { }
public sealed class TotalXpEventsComponent : IComponent { public int value; }

/// <summary>
/// value counts down to 0 in CooldownSystem while startValue passes through unchanged; autoDestroy
/// makes CooldownSystem's Cleanup destroy the entity once value reaches 0.
/// </summary>
public sealed class CooldownComponent : IComponent {
    public int value;
    public int startValue;
    public bool autoDestroy;
}

/// <summary>
/// A board cell; the host fills it from typed numbers cast to int.
/// </summary>
public sealed class LinkComponent : IComponent {
    public int x;
    public int y;
}

public sealed class ResolveBoardComponent : IComponent { }
public sealed class ResumeGameComponent : IComponent { }
public sealed class StartRoundComponent : IComponent { }
public sealed class BoostShuffleComponent : IComponent { }
public sealed class ProcessedComponent : IComponent { }
public sealed class PauseGameComponent : IComponent { public bool value; }
