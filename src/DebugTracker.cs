/*
 * Implements ITracker by writing each tracking event, with its argument if any, to a debug-level
 * logger instead of sending it anywhere. Every method is independent and only formats one message,
 * so calls can come in any order. The one method that reads game state, TrackInterstitialShow,
 * pulls the current count from the shared user data service at call time.
 */
using DesperateDevs.Logging;

public class DebugTracker : ITracker {

    /// <summary>
    /// One logger per instance, named after the class's full type name, so these messages can be
    /// filtered by that name.
    /// </summary>
    readonly Logger _logger = fabl.GetLogger(typeof(DebugTracker).FullName);

    /// <summary>
    /// Resolved on every access rather than cached, so it always reflects whatever service
    /// AppServices holds at that moment.
    /// </summary>
    static UserDataService userDataService { get { return AppServices.userDataService; } }

    public void SetGdprConsent(bool consent) {
        _logger.Debug("SetGdprConsent, consent: " + consent);
    }

    public void TrackSessionStart() {
        _logger.Debug("TrackSessionStart");
    }

    public void TrackSessionEnd(int duration) {
        _logger.Debug("TrackSessionEnd, duration: " + duration);
    }

    public void TrackRestart() {
        _logger.Debug("TrackRestart");
    }

    public void TrackTutorialComplete() {
        _logger.Debug("TrackTutorialComplete");
    }

    public void TrackRate() {
        _logger.Debug("TrackRate");
    }

    public void TrackXpromo() {
        _logger.Debug("TrackXpromo");
    }

    public void TrackInfo() {
        _logger.Debug("TrackInfo");
    }

    public void TrackInterstitialAchievement1() {
        _logger.Debug("TrackInterstitialAchievement1");
    }

    public void TrackInterstitialAchievement2() {
        _logger.Debug("TrackInterstitialAchievement2");
    }

    public void TrackInterstitialAchievement3() {
        _logger.Debug("TrackInterstitialAchievement3");
    }

    public void TrackInterstitialShow() {
        // The logged count is whatever the user data service holds when this runs, so calling it
        // before or after that count is updated changes the number shown.
        _logger.Debug("TrackInterstitialShowinterstitialsSeen: " + userDataService.interstitialsSeen);
    }

    public void TrackInterstitialFail() {
        _logger.Debug("TrackInterstitialFail");
    }

    public void TrackInterstitialClick() {
        _logger.Debug("TrackInterstitialClick");
    }

    public void TrackRewardedVideoShow(string trigger) {
        _logger.Debug("TrackRewardedVideoShow " + trigger);
    }

    public void TrackRewardedVideoFail(string trigger) {
        _logger.Debug("TrackRewardedVideoFail " + trigger);
    }

    public void TrackRewardedVideoSeen(string trigger) {
        _logger.Debug("TrackRewardedVideoSeen " + trigger);
    }

    public void TrackRewardedVideoLeave() {
        _logger.Debug("TrackRewardedVideoLeave");
    }
}
