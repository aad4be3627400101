/*
 * Generated game-context API: one-component matchers, single-entity lookups on the context, and
 * per-entity accessors that read, add or remove components by lookup index. GameController fills
 * the board through AddPieceScore, AddPositionX and AddPositionY. GetEntityWithPosition reads
 * positionY back.
 */
using Entitas;
using static Entitas.Matcher<GameEntity>;

public sealed partial class GameMatcher {

    /// <summary>
    /// Each matcher names one component, so its group holds every entity carrying that component,
    /// whatever else it has.
    /// </summary>
    public static readonly Matcher<GameEntity> CollisionProxy = AllOf(GameComponentsLookup.CollisionProxy);
    public static readonly Matcher<GameEntity> DamageProxy = AllOf(GameComponentsLookup.DamageProxy);
    public static readonly Matcher<GameEntity> Destroyed = AllOf(GameComponentsLookup.Destroyed);
    public static readonly Matcher<GameEntity> LinkHead = AllOf(GameComponentsLookup.LinkHead);
    public static readonly Matcher<GameEntity> LinkOrigin = AllOf(GameComponentsLookup.LinkOrigin);
    public static readonly Matcher<GameEntity> Merged = AllOf(GameComponentsLookup.Merged);
    public static readonly Matcher<GameEntity> ScoreMultiplierBoosted = AllOf(GameComponentsLookup.ScoreMultiplierBoosted);
    public static readonly Matcher<GameEntity> ShuffleBoosted = AllOf(GameComponentsLookup.ShuffleBoosted);
}

public sealed partial class GameContext : Context<GameEntity> {

    public GameContext() : base(GameComponentsLookup.TotalComponents) { }

    /// <summary>
    /// GetSingleEntity returns null when no entity is a link head and throws when two are, so at
    /// most one may exist.
    /// </summary>
    public GameEntity linkHeadEntity { get { return GetGroup(GameMatcher.LinkHead).GetSingleEntity(); } }
    public bool isLinkHead { get { return linkHeadEntity != null; } }

    public bool isLinkOrigin { get { return GetGroup(GameMatcher.LinkOrigin).GetSingleEntity() != null; } }

    public GameEntity shuffleBoostedEntity { get { return GetGroup(GameMatcher.ShuffleBoosted).GetSingleEntity(); } }

    /// <summary>
    /// The flag lives on its own entity. Setting true creates a fresh entity carrying it; setting
    /// false destroys that entity with anything else on it. Setting the current value does nothing.
    /// </summary>
    public bool isShuffleBoosted {
        get { return shuffleBoostedEntity != null; }
        set {
            if (value != (shuffleBoostedEntity != null)) {
                if (value) { CreateEntity().isShuffleBoosted = true; } else { shuffleBoostedEntity.Destroy(); }
            }
        }
    }
}

public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Setting the current value does nothing, so a second true raises no replace. False passes
    /// null to ReplaceComponent, which removes the component.
    /// </summary>
    public bool isMerged {
        get { return HasComponent(GameComponentsLookup.Merged); }
        set { if (value != isMerged) { ReplaceComponent(GameComponentsLookup.Merged, value ? new MergedComponent() : null); } }
    }

    public bool isPiece {
        get { return HasComponent(GameComponentsLookup.Piece); }
        set { if (value != isPiece) { ReplaceComponent(GameComponentsLookup.Piece, value ? new PieceComponent() : null); } }
    }

    /// <summary>
    /// A plain cast of the slot; Entitas throws when the entity has no score.
    /// </summary>
    public PieceScoreComponent pieceScore { get { return (PieceScoreComponent)GetComponent(GameComponentsLookup.PieceScore); } }

    /// <summary>
    /// AddComponent throws if the score is already present, so each piece gets its score once, at
    /// creation.
    /// </summary>
    public void AddPieceScore(int newValue) {
        AddComponent(GameComponentsLookup.PieceScore, new PieceScoreComponent { value = newValue });
    }

    public PositionXComponent positionX { get { return (PositionXComponent)GetComponent(GameComponentsLookup.PositionX); } }

    /// <summary>
    /// Adding or removing the column changes what the PositionX index, and so
    /// GetPiecesWithPositionX, returns.
    /// </summary>
    public void AddPositionX(int newValue) {
        AddComponent(GameComponentsLookup.PositionX, new PositionXComponent { value = newValue });
    }

    public void RemovePositionX() {
        RemoveComponent(GameComponentsLookup.PositionX);
    }

    /// <summary>
    /// GetEntityWithPosition reads this for every piece in a column, so each indexed piece needs a
    /// row.
    /// </summary>
    public PositionYComponent positionY { get { return (PositionYComponent)GetComponent(GameComponentsLookup.PositionY); } }

    public void AddPositionY(int newValue) {
        AddComponent(GameComponentsLookup.PositionY, new PositionYComponent { value = newValue });
    }

    public void RemovePositionY() {
        RemoveComponent(GameComponentsLookup.PositionY);
    }

    /// <summary>
    /// Entity-level flag: adds or removes only the empty component, unlike the context setter,
    /// which creates or destroys a whole entity.
    /// </summary>
    public bool isShuffleBoosted {
        get { return HasComponent(GameComponentsLookup.ShuffleBoosted); }
        set { if (value != isShuffleBoosted) { ReplaceComponent(GameComponentsLookup.ShuffleBoosted, value ? new ShuffleBoostedComponent() : null); } }
    }
}

/// <summary>
/// Marker interfaces that declare no members.
/// </summary>
public interface IGameDestroyedListener { }
public interface IGameStateDestroyedListener { }
public interface IHealthListener { }
public interface IHighscoreListener { }
public interface IPositionListener { }
public interface IScoreListener { }
