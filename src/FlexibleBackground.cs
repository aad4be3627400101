using UnityEngine;

public class FlexibleBackground : MonoBehaviour {
    public Color color;
    // The alpha the background fades up to when its popup shows.
    public float alpha;
}
