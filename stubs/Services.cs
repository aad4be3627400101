// Plain stand-ins for the ad network, haptics and audio services: no device or network, they record.
using System;
using System.Collections.Generic;
using UnityEngine;

// Without an ad network a video counts as watched to the end while available is true.
public class AdService {
    public bool available = true;

    public void ShowRewardedVideo(string trigger, Action<bool> onComplete, Action onFailed, Action onNotAvailable) {
        if (available) {
            onComplete(true);
        } else {
            onNotAvailable();
        }
    }
}

public enum NotificationFeedback { Success }

public class TapticFeedbackService {
    public readonly List<NotificationFeedback> queued = new List<NotificationFeedback>();

    public void QueueNotification(NotificationFeedback feedback) { queued.Add(feedback); }
}

public class AudioService {
    public readonly List<AudioClip> queued = new List<AudioClip>();

    public void QueueAudio(AudioClip clip) { queued.Add(clip); }
}

public static class AudioClipExtensions {
    public static AudioClip Wrap(this AudioClip clip) { return clip; }
}
