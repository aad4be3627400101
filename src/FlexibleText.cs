/*
 * Holds only a color for a text element, with no behavior.
 */
using UnityEngine;

public class FlexibleText : MonoBehaviour {
    public Color color;
}
