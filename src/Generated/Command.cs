/*
 * Generated command-context API: constant component indices, a context sized by TotalComponents,
 * and entity members that add a link or toggle empty flag components.
 */
using Entitas;
using static Entitas.Matcher<CommandEntity>;

public static class CommandComponentsLookup {

    /// <summary>
    /// Indices run from 0 to 5 in alphabetical order; each is the slot that component occupies in
    /// every command entity.
    /// </summary>
    public const int BoostShuffle = 0;
    public const int Link = 1;
    public const int Processed = 2;
    public const int ResolveBoard = 3;
    public const int ResumeGame = 4;
    public const int StartRound = 5;

    /// <summary>
    /// One past the highest index; the context passes it to its base as the number of slots per
    /// entity.
    /// </summary>
    public const int TotalComponents = 6;
}

public sealed partial class CommandMatcher {

    /// <summary>
    /// The only matcher declared here; its group holds every entity carrying BoostShuffle.
    /// </summary>
    public static readonly Matcher<CommandEntity> BoostShuffle = AllOf(CommandComponentsLookup.BoostShuffle);
}

public sealed partial class CommandContext : Context<CommandEntity> {

    public CommandContext() : base(CommandComponentsLookup.TotalComponents) { }
}

public sealed partial class CommandEntity : Entity {

    public bool isBoostShuffle {
        get { return HasComponent(CommandComponentsLookup.BoostShuffle); }
        // Setting the current value does nothing, so a second true replaces nothing. False passes
        // null to ReplaceComponent, which removes the component.
        set { if (value != isBoostShuffle) { ReplaceComponent(CommandComponentsLookup.BoostShuffle, value ? new BoostShuffleComponent() : null); } }
    }

    /// <summary>
    /// AddComponent throws when the entity already has a link, so each tap needs its own entity,
    /// which is what CreateLink makes.
    /// </summary>
    public void AddLink(int newX, int newY) {
        AddComponent(CommandComponentsLookup.Link, new LinkComponent { x = newX, y = newY });
    }

    public bool isProcessed {
        get { return HasComponent(CommandComponentsLookup.Processed); }
        set { if (value != isProcessed) { ReplaceComponent(CommandComponentsLookup.Processed, value ? new ProcessedComponent() : null); } }
    }

    public bool isResolveBoard {
        get { return HasComponent(CommandComponentsLookup.ResolveBoard); }
        set { if (value != isResolveBoard) { ReplaceComponent(CommandComponentsLookup.ResolveBoard, value ? new ResolveBoardComponent() : null); } }
    }

    public bool isResumeGame {
        get { return HasComponent(CommandComponentsLookup.ResumeGame); }
        set { if (value != isResumeGame) { ReplaceComponent(CommandComponentsLookup.ResumeGame, value ? new ResumeGameComponent() : null); } }
    }

    public bool isStartRound {
        get { return HasComponent(CommandComponentsLookup.StartRound); }
        set { if (value != isStartRound) { ReplaceComponent(CommandComponentsLookup.StartRound, value ? new StartRoundComponent() : null); } }
    }
}
