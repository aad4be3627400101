/*
 * Tutorial content per boost type: explanation text, icon sprite and video clip.
 */
using System;
using UnityEngine;
using UnityEngine.Video;

public enum BoostType { Shuffle }

[Serializable]
public class BoostTutorialViewData {
    public BoostType type;
    public string explanation;
    public Sprite icon;
    public VideoClip clip;
}
