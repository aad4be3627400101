/// <summary>
/// Entitas feature that groups one system, InputActionLinkEventSystem, built from the contexts.
/// </summary>
public sealed class InputActionEventSystems : Feature
{
    public InputActionEventSystems(Contexts contexts)
    {
        Add(new InputActionLinkEventSystem(contexts));
    }
}
