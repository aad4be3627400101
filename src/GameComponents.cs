/*
 * Declares the game context's component types. Only PieceScore, PositionX and PositionY carry a
 * value. The rest have no fields, so an entity's data is simply whether it has them. Names ending
 * in ListenerComponent are skipped when the host prints entities.
 */
using Entitas;

public sealed class AssetComponent : IComponent { }
public sealed class AssetListenerComponent : IComponent { }
public sealed class CollisionProxyComponent : IComponent { }
public sealed class DamageProxyComponent : IComponent { }
public sealed class DisappearComponent : IComponent { }
public sealed class DoublePieceScoreBoostedComponent : IComponent { }
public sealed class DoublePieceScoreBoostedListenerComponent : IComponent { }
public sealed class DropComponent : IComponent { }
public sealed class GameOverExplodeComponent : IComponent { }
public sealed class HintComponent : IComponent { }
public sealed class HintListenerComponent : IComponent { }
public sealed class HintRemovedListenerComponent : IComponent { }
public sealed class IdComponent : IComponent { }
public sealed class LinkedComponent : IComponent { }
public sealed class LinkedListenerComponent : IComponent { }
public sealed class LinkedRemovedListenerComponent : IComponent { }
public sealed class LinkHeadComponent : IComponent { }
public sealed class LinkHeadListenerComponent : IComponent { }
public sealed class LinkOriginComponent : IComponent { }
public sealed class LinkOriginRemovedListenerComponent : IComponent { }
public sealed class MergedComponent : IComponent { }
public sealed class MergeWithComponent : IComponent { }
public sealed class NextLinkComponent : IComponent { }
/// <summary>
/// Marks a board piece; CustomGameMatcher.Piece needs it together with a score and both positions.
/// </summary>
public sealed class PieceComponent : IComponent { }
/// <summary>
/// The number printed for the piece's cell; GameController seeds it with random.Int(1, 4).
/// </summary>
public sealed class PieceScoreComponent : IComponent { public int value; }
public sealed class PieceScoreListenerComponent : IComponent { }
public sealed class PositionComponent : IComponent { }
/// <summary>
/// The column, keyed by the PositionX entity index that GetPiecesWithPositionX reads.
/// </summary>
public sealed class PositionXComponent : IComponent { public int value; }
public sealed class PositionXListenerComponent : IComponent { }
/// <summary>
/// The row; it is not indexed, so GetEntityWithPosition compares it within a column.
/// </summary>
public sealed class PositionYComponent : IComponent { public int value; }
public sealed class PositionYListenerComponent : IComponent { }
public sealed class PreviousLinkComponent : IComponent { }
public sealed class RefilledComponent : IComponent { }
public sealed class RotationComponent : IComponent { }
public sealed class RotationListenerComponent : IComponent { }
public sealed class ScaleComponent : IComponent { }
public sealed class ScaleListenerComponent : IComponent { }
public sealed class ScoreMultiplierBoostedComponent : IComponent { }
public sealed class ScoreMultiplierBoostedListenerComponent : IComponent { }
/// <summary>
/// An empty flag; the game context's isShuffleBoosted keeps it on a dedicated entity.
/// </summary>
public sealed class ShuffleBoostedComponent : IComponent { }
public sealed class ShuffleBoostedListenerComponent : IComponent { }
public sealed class SyncPositionComponent : IComponent { }
public sealed class VelocityComponent : IComponent { }
public sealed class VelocityListenerComponent : IComponent { }
