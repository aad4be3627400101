/*
 * Fetches the index registered under the exact name "PiecePositionXEntityIndex" and casts it, so
 * registration must use that name and that type.
 */
using Entitas;
using System.Collections.Generic;

public static class PiecePositionXEntityIndexContextsExtensions {

    public static System.Collections.Generic.List<GameEntity> GetPiecesWithPositionX(this GameContext context, int value) {
        return ((PiecePositionXEntityIndex)context.GetEntityIndex("PiecePositionXEntityIndex")).GetPiecesWithPositionX(value);
    }
}
