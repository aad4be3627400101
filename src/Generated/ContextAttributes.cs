/// <summary>
/// Code-generation attributes that tag components for the App, Game or GameState context by the
/// name each passes.
/// </summary>
public sealed class AppAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public AppAttribute() : base("App") { }
}

public sealed class GameAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public GameAttribute() : base("Game") { }
}

public sealed class GameStateAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public GameStateAttribute() : base("GameState") { }
}
