public partial class Contexts {

    /// <summary>
    /// Created on first read and reused after that; assigning replaces the instance that later
    /// reads return.
    /// </summary>
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }
            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    static Contexts _sharedInstance;

    public CommandContext command { get; set; }
    public GameContext game { get; set; }
    public GameStateContext gameState { get; set; }
    public InputActionContext inputAction { get; set; }

    public Contexts() {
        command = new CommandContext();
        game = new GameContext();
        gameState = new GameStateContext();
        inputAction = new InputActionContext();

        // Registers the column index on the game context, which GetEntityWithPosition uses to find
        // pieces by column.
        game.AddEntityIndex(new PiecePositionXEntityIndex(game));
    }
}

/// <summary>
/// A plain Systems container that GameController and GameCleanupSystems use to group systems.
/// </summary>
public class Feature : Entitas.Systems { }

/// <summary>
/// GameController adds this group last, and its systems run in the order added here.
/// </summary>
public sealed class GameCleanupSystems : Feature {

    public GameCleanupSystems(Contexts contexts) {
        Add(new DestroyCollisionProxyGameSystem(contexts));
        Add(new DestroyDamageProxyGameSystem(contexts));
        Add(new DestroyDestroyedGameSystem(contexts));
        Add(new DestroyScoreMultiplierBoostedGameSystem(contexts));
        Add(new DestroyShuffleBoostedGameSystem(contexts));
        Add(new RemoveMergedGameSystem(contexts));
    }
}
