/// <summary>
/// Gives each game component a fixed integer index and keeps two tables in that same order:
/// componentNames holds each component's name as a string and componentTypes holds its class. The
/// constant for a component is its position in both arrays, so the three lists must stay aligned
/// entry for entry. For example, Position is 32, componentNames[32] is "Position" and
/// componentTypes[32] is PositionComponent.
/// </summary>
public static class GameComponentsLookup {

    /// <summary>
    /// Indices start at zero and rise by one with no gaps. They follow the case-insensitive
    /// alphabetical order of the names, which places Linked before LinkHead and Merged before
    /// MergeWith. Inserting a component therefore shifts every later index by one.
    /// </summary>
    public const int Asset = 0;
    public const int AssetListener = 1;
    public const int CollisionProxy = 2;
    public const int Damage = 3;
    public const int DamageProxy = 4;
    public const int Destroyed = 5;
    public const int Disappear = 6;
    public const int DoublePieceScoreBoosted = 7;
    public const int DoublePieceScoreBoostedListener = 8;
    public const int Drop = 9;
    public const int GameDestroyedListener = 10;
    public const int GameOverExplode = 11;
    public const int Health = 12;
    public const int HealthListener = 13;
    public const int Hint = 14;
    public const int HintListener = 15;
    public const int HintRemovedListener = 16;
    public const int Id = 17;
    public const int Linked = 18;
    public const int LinkedListener = 19;
    public const int LinkedRemovedListener = 20;
    public const int LinkHead = 21;
    public const int LinkHeadListener = 22;
    public const int LinkOrigin = 23;
    public const int LinkOriginRemovedListener = 24;
    public const int MaxHealth = 25;
    public const int Merged = 26;
    public const int MergeWith = 27;
    public const int NextLink = 28;
    public const int Piece = 29;
    public const int PieceScore = 30;
    public const int PieceScoreListener = 31;
    public const int Position = 32;
    public const int PositionListener = 33;
    public const int PositionX = 34;
    public const int PositionXListener = 35;
    public const int PositionY = 36;
    public const int PositionYListener = 37;
    public const int PreviousLink = 38;
    public const int Refilled = 39;
    public const int Rotation = 40;
    public const int RotationListener = 41;
    public const int Scale = 42;
    public const int ScaleListener = 43;
    public const int ScoreMultiplierBoosted = 44;
    public const int ScoreMultiplierBoostedListener = 45;
    public const int ShuffleBoosted = 46;
    public const int ShuffleBoostedListener = 47;
    public const int SyncPosition = 48;
    public const int Velocity = 49;
    public const int VelocityListener = 50;

    /// <summary>
    /// One more than the highest index (VelocityListener at 50), which equals the number of entries
    /// each array below holds. It must change whenever a component is added or removed.
    /// </summary>
    public const int TotalComponents = 51;

    /// <summary>
    /// Readable name for each index, spelled the same as its constant. A lookup such as
    /// componentNames[Health] gives "Health", so an entry placed out of order would label the wrong
    /// component.
    /// </summary>
    public static readonly string[] componentNames = {
        "Asset",
        "AssetListener",
        "CollisionProxy",
        "Damage",
        "DamageProxy",
        "Destroyed",
        "Disappear",
        "DoublePieceScoreBoosted",
        "DoublePieceScoreBoostedListener",
        "Drop",
        "GameDestroyedListener",
        "GameOverExplode",
        "Health",
        "HealthListener",
        "Hint",
        "HintListener",
        "HintRemovedListener",
        "Id",
        "Linked",
        "LinkedListener",
        "LinkedRemovedListener",
        "LinkHead",
        "LinkHeadListener",
        "LinkOrigin",
        "LinkOriginRemovedListener",
        "MaxHealth",
        "Merged",
        "MergeWith",
        "NextLink",
        "Piece",
        "PieceScore",
        "PieceScoreListener",
        "Position",
        "PositionListener",
        "PositionX",
        "PositionXListener",
        "PositionY",
        "PositionYListener",
        "PreviousLink",
        "Refilled",
        "Rotation",
        "RotationListener",
        "Scale",
        "ScaleListener",
        "ScoreMultiplierBoosted",
        "ScoreMultiplierBoostedListener",
        "ShuffleBoosted",
        "ShuffleBoostedListener",
        "SyncPosition",
        "Velocity",
        "VelocityListener"
    };

    /// <summary>
    /// Component class for each index, in the same order as componentNames.
    /// componentTypes[Velocity] is VelocityComponent. An entry out of step here would pair an index
    /// with the wrong class even if the names still line up.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AssetComponent),
        typeof(AssetListenerComponent),
        typeof(CollisionProxyComponent),
        typeof(DamageComponent),
        typeof(DamageProxyComponent),
        typeof(DestroyedComponent),
        typeof(DisappearComponent),
        typeof(DoublePieceScoreBoostedComponent),
        typeof(DoublePieceScoreBoostedListenerComponent),
        typeof(DropComponent),
        typeof(GameDestroyedListenerComponent),
        typeof(GameOverExplodeComponent),
        typeof(HealthComponent),
        typeof(HealthListenerComponent),
        typeof(HintComponent),
        typeof(HintListenerComponent),
        typeof(HintRemovedListenerComponent),
        typeof(IdComponent),
        typeof(LinkedComponent),
        typeof(LinkedListenerComponent),
        typeof(LinkedRemovedListenerComponent),
        typeof(LinkHeadComponent),
        typeof(LinkHeadListenerComponent),
        typeof(LinkOriginComponent),
        typeof(LinkOriginRemovedListenerComponent),
        typeof(MaxHealthComponent),
        typeof(MergedComponent),
        typeof(MergeWithComponent),
        typeof(NextLinkComponent),
        typeof(PieceComponent),
        typeof(PieceScoreComponent),
        typeof(PieceScoreListenerComponent),
        typeof(PositionComponent),
        typeof(PositionListenerComponent),
        typeof(PositionXComponent),
        typeof(PositionXListenerComponent),
        typeof(PositionYComponent),
        typeof(PositionYListenerComponent),
        typeof(PreviousLinkComponent),
        typeof(RefilledComponent),
        typeof(RotationComponent),
        typeof(RotationListenerComponent),
        typeof(ScaleComponent),
        typeof(ScaleListenerComponent),
        typeof(ScoreMultiplierBoostedComponent),
        typeof(ScoreMultiplierBoostedListenerComponent),
        typeof(ShuffleBoostedComponent),
        typeof(ShuffleBoostedListenerComponent),
        typeof(SyncPositionComponent),
        typeof(VelocityComponent),
        typeof(VelocityListenerComponent)
    };
}
