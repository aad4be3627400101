/*
 * Base behaviour for a boost button that shows game-state changes on screen. Derived classes
 * decide when the boost unlocks, what activating it does, which cooldown entity drives it and
 * whether a tutorial comes first. Awake creates a dedicated game-state entity and registers this
 * object on it to hear total XP, cooldown and purchased-boost events, so the lock fill, cooldown
 * fill and icon sprites follow those values. A derived class calls unlock; after that a click
 * either opens the booster tutorial popup or calls activateBoost. Theme changes recolour the
 * images, and OnInfoShow and OnInfoHidden let other objects react as hints appear or go away.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

public abstract class AbstractBoostButton : MonoBehaviour,
        ITotalXpEventsListener,
        ICooldownListener,
        IPurchasedBoostsListener {

    /// <summary>
    /// Raised before the tutorial popup is pushed and when the no-ads hint is shown.
    /// </summary>
    public event Action OnInfoShow;
    /// <summary>
    /// Raised only when the info or no-ads button is clicked; the timed hide of the no-ads hint
    /// does not raise it.
    /// </summary>
    public event Action OnInfoHidden;

    public BoostType boostType;
    public Image icon;
    public Sprite iconSprite;
    public Sprite iconPaidSprite;
    public Sprite iconTutorialSprite;
    public Image cooldownImage;
    public Sprite cooldownSprite;
    public Sprite cooldownPaidSprite;
    public Image lockBackground;
    public Image lockImage;

    public Button boostButton;

    public Button info;

    public Button noAds;

    public FlexibleText noAdsText;

    public AudioClip readySound;

    public bool playAudioOnCDReady;

    protected Contexts _contexts;
    /// <summary>
    /// Entity created in Awake only to carry this object's listener components, which is how
    /// game-state events reach it.
    /// </summary>
    protected GameStateEntity _listener;

    /// <summary>
    /// Set by unlock. Until then, total XP drives only the lock fill and purchased-boost events are
    /// ignored.
    /// </summary>
    bool _unlocked;

    /// <summary>
    /// Total XP at which the lock fill reaches zero; OnTotalXpEvents divides by it.
    /// </summary>
    protected abstract int unlocksAt();
    protected abstract void activateBoost();
    /// <summary>
    /// Decides whether a cooldown event from the given entity belongs to this button; only matching
    /// events move the cooldown fill or trigger the ready state.
    /// </summary>
    protected abstract bool filterCooldown(GameStateEntity entity);
    protected abstract bool shouldShowInfo();

    protected static PopupService popupService { get { return AppServices.popupService; } }
    static UserDataService userDataService { get { return AppServices.userDataService; } }
    static AudioService audioService { get { return GameServices.audioService; } }
    static ThemeService themeService { get { return AppServices.themeService; } }

    /// <summary>
    /// Derived overrides must call this base method, or no listeners, click handlers or theme hooks
    /// are set up. The icon stays hidden and the cooldown fill empty until unlock.
    /// </summary>
    protected virtual void Awake() {
        _contexts = Contexts.sharedInstance;
        _listener = _contexts.gameState.CreateEntity();

        _listener.AddTotalXpEventsListener(this);
        _listener.AddCooldownListener(this);
        _listener.AddPurchasedBoostsListener(this);

        boostButton.onClick.AddListener(onButtonClicked);
        noAds.onClick.AddListener(onNoAdsClicked);
        info.onClick.AddListener(onInfoClicked);

        icon.gameObject.SetActive(false);
        cooldownImage.fillAmount = 0;

        noAds.gameObject.SetActive(false);

        themeService.OnThemeChanged += onThemeChanged;
        // Applies the current theme now instead of waiting for the next change.
        onThemeChanged(themeService.currentTheme);
    }

    void onThemeChanged(ITheme theme) {
        icon.color = theme.uiAccentColor;
        noAdsText.color = theme.uiAccentColor;
        cooldownImage.color = theme.boostButtonCooldownColor;
        lockBackground.color = theme.boostButtonLockColor;
        lockImage.color = theme.boostButtonLockColor;
    }

    public void OnTotalXpEvents(GameStateEntity entity, int value) {
        if (!_unlocked) {
            // The float cast avoids integer division. Example: value 150 with unlocksAt 600 gives
            // progress 0.25 and fill 0.75; at or past the threshold Math.Max clamps the fill to 0.
            var progress = (float)value / unlocksAt();
            lockBackground.fillAmount = Math.Max(0, 1 - progress);
        }
    }

    public void OnCooldown(
            GameStateEntity entity,
            int value,
            int startValue,
            bool autoDestroy) {
        // The fill is remaining over start, so 3 of 10 gives 0.3. When it reaches 0 the ready
        // state runs, with sound only if playAudioOnCDReady is set.
        var progress = (float)value / startValue;
        if (filterCooldown(entity)) {
            cooldownImage.fillAmount = progress;
            if (progress <= 0) {
                onBoostReady(playAudioOnCDReady);
            }
        }
    }

    public void OnPurchasedBoosts(GameStateEntity entity, int value) {
        if (_unlocked) {
            // Paid sprites are used while any purchased boost remains or the user has no-ads.
            if (value > 0 || userDataService.noAds) {
                icon.sprite = iconPaidSprite;
                cooldownImage.sprite = cooldownPaidSprite;
            } else {
                icon.sprite = iconSprite;
                cooldownImage.sprite = cooldownSprite;
            }
        }
    }

    /// <summary>
    /// Hides both hint buttons without raising OnInfoHidden.
    /// </summary>
    public void HideInfo() {
        info.gameObject.SetActive(false);
        noAds.gameObject.SetActive(false);
    }

    #region Private Methods

    /// <summary>
    /// While a tutorial is due, a click does not activate the boost. Instead it stores the boost
    /// type in game state, which the tutorial popup reads to pick its content. Otherwise the
    /// endless ready pulse is killed and the scale reset, so the icon rests at normal size.
    /// </summary>
    void onButtonClicked() {
        if (shouldShowInfo()) {
            _contexts.gameState.ReplaceBoosterTutorialState(boostType);
            showInfo();
        } else {
            activateBoost();
            icon.transform.DOKill();
            icon.transform.localScale = Vector3.one;
        }
    }

    void onInfoClicked() {
        info.gameObject.SetActive(false);
        if (OnInfoHidden != null) {
            OnInfoHidden();
        }
    }

    void onNoAdsClicked() {
        noAds.gameObject.SetActive(false);
        if (OnInfoHidden != null) {
            OnInfoHidden();
        }
    }

    /// <summary>
    /// The flag is set first so later XP events stop touching the lock fill. During a round the
    /// lock grows and fades over 0.4 s while the icon fades in over 0.8 s; the lock is hidden and
    /// the ready state shown only when the icon fade completes. Outside a round both happen at
    /// once.
    /// </summary>
    protected void unlock() {
        _unlocked = true;
        setIconSprites();
        icon.gameObject.SetActive(true);
        lockBackground.fillAmount = 0;
        lockBackground.gameObject.SetActive(false);

        if (_contexts.gameState.isRoundStarted) {
            float duration = 0.4f;
            lockImage.transform.DOScale(new Vector3(2f, 2f, 1f), duration).Play();
            DOTween.To(() => lockImage.color, c => lockImage.color = c, Color.clear, duration).Play();
            // The icon is made transparent and then tweened back to the colour it had, which
            // onThemeChanged set to the accent colour.
            var originalIconColor = icon.color;
            var transparentIconColor = icon.color;
            transparentIconColor.a = 0;
            icon.color = transparentIconColor;
            DOTween.To(() => icon.color, c => icon.color = c, originalIconColor, duration * 2).OnComplete(() => {
                lockImage.gameObject.SetActive(false);
                onBoostReady();
            }).Play();
        } else {
            lockImage.gameObject.SetActive(false);
            onBoostReady();
        }
    }

    /// <summary>
    /// The pending hide is cancelled before it is rescheduled, so repeated calls keep the hint up
    /// for 2 s after the last one. Invoke finds hideNoAdsAvailable by its name string, so renaming
    /// that method breaks the hide.
    /// </summary>
    protected void showNoAdsAvailable() {
        if (OnInfoShow != null) {
            OnInfoShow();
        }
        noAds.gameObject.SetActive(true);
        CancelInvoke("hideNoAdsAvailable");
        Invoke("hideNoAdsAvailable", 2f);
        animateIconReady();
    }

    void hideNoAdsAvailable() {
        noAds.gameObject.SetActive(false);
    }

    /// <summary>
    /// The default plays the sound, as unlock does; cooldown completion passes playAudioOnCDReady
    /// instead. The sound is queued only while a round is running.
    /// </summary>
    void onBoostReady(bool playAudio = true) {
        cooldownImage.fillAmount = 0;
        if (_contexts.gameState.isRoundStarted && playAudio) {
            audioService.QueueAudio(readySound.Wrap());
        }
        animateIconReady();
    }

    /// <summary>
    /// Loops forever, yoyoing between scale 1 and 1.1 every 0.7 s, until onButtonClicked kills the
    /// tweens on this transform.
    /// </summary>
    void animateIconReady() {
        icon.transform
            .DOScale(new Vector3(1.1f, 1.1f, 1f), 0.7f)
            .SetLoops(-1, LoopType.Yoyo)
            .SetEase(Ease.InOutSine)
            .Play();
    }

    /// <summary>
    /// Checks shouldShowInfo again and passes onInfoShown to the popup service as its callback.
    /// </summary>
    void showInfo() {
        if (shouldShowInfo()) {
            if (OnInfoShow != null) {
                OnInfoShow();
            }
            popupService.Push("BoosterTutorial", onInfoShown);
        }
    }

    /// <summary>
    /// The tutorial sprite takes priority over the paid and free sprites, and it pairs with the
    /// paid cooldown sprite.
    /// </summary>
    void setIconSprites() {
        if (shouldShowInfo()) {
            icon.sprite = iconTutorialSprite;
            cooldownImage.sprite = cooldownPaidSprite;
        } else if (_contexts.gameState.purchasedBoosts.value > 0 ||
                userDataService.noAds) {
            icon.sprite = iconPaidSprite;
            cooldownImage.sprite = cooldownPaidSprite;
        } else {
            icon.sprite = iconSprite;
            cooldownImage.sprite = cooldownSprite;
        }
    }

    /// <summary>
    /// Re-evaluates the sprites, which moves away from the tutorial icon once shouldShowInfo
    /// returns false; derived classes can extend it.
    /// </summary>
    protected virtual void onInfoShown() {
        setIconSprites();
    }

    #endregion
}
