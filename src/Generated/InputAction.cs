/*
 * Entitas plumbing for the input-action context: fixed component indices, matchers over them, a
 * context sized to hold them, typed accessors on each entity, and a reactive system that reports
 * new Link components to listeners. Entities here carry requests such as a link with x and y
 * coordinates or pausing and resuming. The listener component lets other objects subscribe to
 * links.
 */
using System.Collections.Generic;
using Entitas;
using static Entitas.Matcher<InputActionEntity>;

public static class InputActionComponentsLookup {

    /// <summary>
    /// Each constant is a slot in every entity's component array; the numbers must stay unique and
    /// below TotalComponents, which sizes that array when the context is created.
    /// </summary>
    public const int InputActionLinkListener = 0;
    public const int Link = 1;
    public const int PauseGame = 2;
    public const int ResolveBoard = 3;
    public const int ResumeGame = 4;
    public const int StartRound = 5;

    public const int TotalComponents = 6;
}

public sealed partial class InputActionMatcher {

    public static readonly Matcher<InputActionEntity> InputActionLinkListener = AllOf(InputActionComponentsLookup.InputActionLinkListener);
    public static readonly Matcher<InputActionEntity> Link = AllOf(InputActionComponentsLookup.Link);
    public static readonly Matcher<InputActionEntity> ResolveBoard = AllOf(InputActionComponentsLookup.ResolveBoard);
    public static readonly Matcher<InputActionEntity> ResumeGame = AllOf(InputActionComponentsLookup.ResumeGame);
    public static readonly Matcher<InputActionEntity> StartRound = AllOf(InputActionComponentsLookup.StartRound);
}

public sealed partial class InputActionContext : Context<InputActionEntity> {

    public InputActionContext() : base(InputActionComponentsLookup.TotalComponents) { }
}

public sealed partial class InputActionEntity : Entity {

    public InputActionLinkListenerComponent inputActionLinkListener { get { return (InputActionLinkListenerComponent)GetComponent(InputActionComponentsLookup.InputActionLinkListener); } }

    /// <summary>
    /// The first call adds the component with an empty list, so groups see the entity join once.
    /// Later calls only append to that list, which changes no component and fires no group event.
    /// Adding the same listener twice makes it be called twice.
    /// </summary>
    public void AddInputActionLinkListener(IInputActionLinkListener value) {
        if (!HasComponent(InputActionComponentsLookup.InputActionLinkListener)) {
            AddComponent(InputActionComponentsLookup.InputActionLinkListener, new InputActionLinkListenerComponent { value = new List<IInputActionLinkListener>() });
        }
        inputActionLinkListener.value.Add(value);
    }

    public LinkComponent link { get { return (LinkComponent)GetComponent(InputActionComponentsLookup.Link); } }
    public bool hasLink { get { return HasComponent(InputActionComponentsLookup.Link); } }

    /// <summary>
    /// AddComponent throws when Link is already present, so a second link on the same entity needs
    /// the first removed, or a fresh entity.
    /// </summary>
    public void AddLink(int newX, int newY) {
        AddComponent(InputActionComponentsLookup.Link, new LinkComponent { x = newX, y = newY });
    }

    public void AddPauseGame(bool newValue) {
        AddComponent(InputActionComponentsLookup.PauseGame, new PauseGameComponent { value = newValue });
    }

    public bool isResolveBoard {
        get { return HasComponent(InputActionComponentsLookup.ResolveBoard); }
        // The setter acts only on a real change. True adds a new ResolveBoard component and false
        // passes null, which removes it. Setting the current value again does nothing, so no group
        // or collector sees a repeat.
        set { if (value != isResolveBoard) { ReplaceComponent(InputActionComponentsLookup.ResolveBoard, value ? new ResolveBoardComponent() : null); } }
    }

    public bool isResumeGame {
        get { return HasComponent(InputActionComponentsLookup.ResumeGame); }
        set { if (value != isResumeGame) { ReplaceComponent(InputActionComponentsLookup.ResumeGame, value ? new ResumeGameComponent() : null); } }
    }

    public bool isStartRound {
        get { return HasComponent(InputActionComponentsLookup.StartRound); }
        set { if (value != isStartRound) { ReplaceComponent(InputActionComponentsLookup.StartRound, value ? new StartRoundComponent() : null); } }
    }
}

public interface IInputActionLinkListener { void OnLink(InputActionEntity entity, int x, int y); }

public sealed class InputActionLinkListenerComponent : IComponent { public List<IInputActionLinkListener> value; }

public sealed class InputActionLinkEventSystem : ReactiveSystem<InputActionEntity> {

    readonly IGroup<InputActionEntity> _listeners;

    public InputActionLinkEventSystem(Contexts contexts) : base(contexts.inputAction) {
        _listeners = contexts.inputAction.GetGroup(InputActionMatcher.InputActionLinkListener);
    }

    protected override ICollector<InputActionEntity> GetTrigger(IContext<InputActionEntity> context) {
        return context.CreateCollector(InputActionMatcher.Link);
    }

    protected override bool Filter(InputActionEntity entity) {
        return entity.hasLink;
    }

    protected override void Execute(List<InputActionEntity> entities) {
        foreach (var e in entities) {
            // Skipped entities are those whose Link was removed again before the system ran; x and
            // y are read once per entity, so every listener receives the same pair.
            var component = e.link;
            foreach (var listenerEntity in _listeners.GetEntities()) {
                foreach (var listener in listenerEntity.inputActionLinkListener.value) {
                    listener.OnLink(e, component.x, component.y);
                }
            }
        }
    }
}
