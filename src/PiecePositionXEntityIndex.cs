using System.Collections.Generic;
using Entitas;

// Pieces by PositionX, kept current as pieces gain, change or lose it.
public class PiecePositionXEntityIndex : IEntityIndex {

    readonly Dictionary<int, List<GameEntity>> _pieces = new Dictionary<int, List<GameEntity>>();

    public PiecePositionXEntityIndex(GameContext context) {
        var group = context.GetGroup(CustomGameMatcher.Piece);
        group.OnEntityAdded += (entity, previous) => GetPiecesWithPositionX(entity.positionX.value).Add(entity);
        // A removed or replaced PositionX is in the previous component.
        group.OnEntityRemoved += (entity, previous) => GetPiecesWithPositionX(previous is PositionXComponent
            ? ((PositionXComponent)previous).value : entity.positionX.value).Remove(entity);
    }

    public string name { get { return "PiecePositionXEntityIndex"; } }

    public List<GameEntity> GetPiecesWithPositionX(int value) {
        List<GameEntity> pieces;
        if (!_pieces.TryGetValue(value, out pieces)) {
            pieces = new List<GameEntity>();
            _pieces.Add(value, pieces);
        }
        return pieces;
    }
}
