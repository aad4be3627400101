/// <summary>
/// A Unity UI Button subclass that adds nothing of its own.
/// </summary>
public class FlexibleUIButton : UnityEngine.UI.Button { }
