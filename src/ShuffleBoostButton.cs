/// <summary>
/// Shuffle-boost button built on AbstractBoostButton. Awake registers it on the base class's
/// listener entity for the unlock and no-ad events. Start unlocks it at once if the flag was set
/// before the button existed. A no-ad event shows the message and then clears the flag. Activation
/// queues a BoostShuffle command entity unless BlockShuffleBoost is set, and that flag also drives
/// the cooldown. The info shows until user data marks it seen.
/// </summary>
public class ShuffleBoostButton : AbstractBoostButton,
        IShuffleBoostUnlockedListener,
        IShuffleBoostNoAdAvailableListener {

    static ConfigService configService { get { return AppServices.configService; } }
    static UserDataService userDataService { get { return AppServices.userDataService; } }

    protected override void Awake() {
        base.Awake();
        _listener.AddShuffleBoostUnlockedListener(this);
        _listener.AddShuffleBoostNoAdAvailableListener(this);
    }

    void Start() {
        if (_contexts.gameState.isShuffleBoostUnlocked) {
            unlock();
        }
    }

    public void OnShuffleBoostUnlocked(GameStateEntity entity) {
        unlock();
    }

    public void OnShuffleBoostNoAdAvailable(GameStateEntity entity) {
        showNoAdsAvailable();
        _contexts.gameState.isShuffleBoostNoAdAvailable = false;
    }

    protected override int unlocksAt() {
        return configService.gameConfig.unlockShuffleBoostAt;
    }

    protected override void activateBoost() {
        if (!_contexts.gameState.isBlockShuffleBoost) {
            _contexts.command.CreateEntity().isBoostShuffle = true;
        }
    }

    protected override bool filterCooldown(GameStateEntity entity) {
        return entity.isBlockShuffleBoost;
    }

    protected override bool shouldShowInfo() {
        return !userDataService.shuffleBoostTutorialSeen;
    }

    protected override void onInfoShown() {
        userDataService.shuffleBoostTutorialSeen = true;
        base.onInfoShown();
    }
}
