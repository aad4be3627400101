/// <summary>
/// Reporting contract for session, tutorial, rating, cross-promotion, info, interstitial and
/// rewarded-video events plus a GDPR consent switch; session end carries a duration, and each
/// rewarded-video call except leave carries a trigger string.
/// </summary>
public interface ITracker {
    void SetGdprConsent(bool consent);
    void TrackSessionStart();
    void TrackSessionEnd(int duration);
    void TrackRestart();
    void TrackTutorialComplete();
    void TrackRate();
    void TrackXpromo();
    void TrackInfo();
    void TrackInterstitialAchievement1();
    void TrackInterstitialAchievement2();
    void TrackInterstitialAchievement3();
    void TrackInterstitialShow();
    void TrackInterstitialFail();
    void TrackInterstitialClick();
    void TrackRewardedVideoShow(string trigger);
    void TrackRewardedVideoFail(string trigger);
    void TrackRewardedVideoSeen(string trigger);
    void TrackRewardedVideoLeave();
}
