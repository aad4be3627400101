/*
 * Adds hand-written helpers to the generated contexts: a matcher for complete board pieces, a cell
 * lookup on the game context, and one-line creators that each make a new entity holding a single
 * command or input component.
 */
using Entitas;

public static class CustomGameMatcher {

    public static readonly Matcher<GameEntity> Piece = Matcher<GameEntity>.AllOf(
        GameComponentsLookup.Piece, GameComponentsLookup.PieceScore, GameComponentsLookup.PositionX, GameComponentsLookup.PositionY);
}

public partial class GameContext {

    // The piece at x, y, through the PositionX index; null for an empty cell.
    public GameEntity GetEntityWithPosition(int x, int y) {
        // Scans only the pieces indexed under column x and compares each row, so a lookup touches
        // one column rather than the whole board.
        foreach (var piece in this.GetPiecesWithPositionX(x)) {
            if (piece.positionY.value == y) {
                return piece;
            }
        }
        return null;
    }
}

public partial class CommandContext {

    public void CreateLink(int x, int y) {
        CreateEntity().AddLink(x, y);
    }

    public void CreateResolveBoard() {
        CreateEntity().isResolveBoard = true;
    }

    public void CreateResumeGame() {
        CreateEntity().isResumeGame = true;
    }

    public void CreateStartRound() {
        CreateEntity().isStartRound = true;
    }
}

public partial class InputActionContext {

    public void CreatePauseGame(bool paused) {
        CreateEntity().AddPauseGame(paused);
    }

    public void CreateResumeGame() {
        CreateEntity().isResumeGame = true;
    }
}
