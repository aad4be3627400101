/*
 * The Feature runs its systems in the order they were added. Each Update calls Execute on all of
 * them and then Cleanup on all. Because of this, every system sees a cooldown at value 0 before
 * CooldownSystem's Cleanup destroys it. The board is filled once, in Awake, after Initialize.
 */
using Entitas;
using UnityEngine;

// Builds the systems, sets the first game state and fills the board.
public class GameController : MonoBehaviour {

    Systems _systems;

    static ConfigService configService { get { return AppServices.configService; } }

    void Awake() {
        var contexts = Contexts.sharedInstance;
        _systems = new Feature()
            .Add(new LinkInputActionSystem(contexts))
            .Add(new ResolveBoardInputActionSystem(contexts))
            .Add(new ResumeGameInputActionSystem(contexts))
            .Add(new StartRoundInputActionSystem(contexts))
            .Add(new InputActionEventSystems(contexts))
            .Add(new BoostShuffleCommandSystem(contexts))
            .Add(new CooldownSystem(contexts))
            .Add(new UnlockScoreMultiplierBoostSystem(contexts))
            .Add(new UnlockShuffleBoostSystem(contexts))
            .Add(new GameStateEventSystems(contexts))
            .Add(new GameCleanupSystems(contexts));
        _systems.Initialize();

        // Set after the systems exist, so the first frame's events carry them.
        contexts.gameState.ReplacePurchasedBoosts(0);
        contexts.gameState.ReplaceActivatedBoosts(0);
        contexts.gameState.ReplaceTotalXpEvents(0);

        // Seeded from the tick count, so each run deals a different board.
        var random = new RandomService(System.Environment.TickCount);
        var config = configService.gameConfig;
        // Fills the board column by column, giving each cell exactly one piece with score and both
        // positions, so every piece matches CustomGameMatcher.Piece.
        for (int x = 0; x < config.boardWidth; x++) {
            for (int y = 0; y < config.boardHeight; y++) {
                var piece = contexts.game.CreateEntity();
                piece.isPiece = true;
                piece.AddPieceScore(random.Int(1, 4));
                piece.AddPositionX(x);
                piece.AddPositionY(y);
            }
        }
    }

    void Update() {
        // Cleanup comes after Execute, so every system sees this frame's changes before cleanup
        // runs.
        _systems.Execute();
        _systems.Cleanup();
    }
}
