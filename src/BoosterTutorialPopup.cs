/*
 * Popup that explains a boost with text, icon and video chosen by the boost type stored in game
 * state. Show fills the content, fades the background in, then scales the panel up. Once shown it
 * pauses the game by zeroing the time scale and sending a pause action, and only then wires the
 * close buttons. Hide unwires them, resumes time and the game, and plays the reverse animations,
 * calling onHidden when the scale-down finishes.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class BoosterTutorialPopup : AbstractPopup {
    public Button closeButton;
    public FlexibleUIButton okButton;

    public FlexibleBackground background;
    public Transform scaleContainer;
    public Image boosterIcon;
    public TextMeshProUGUI boosterExplanationTextView;
    public VideoPlayer boosterVideoPlayer;
    public Texture clearTex;
    public RenderTexture renderTex;

    public float fadeInDuration;
    public float scaleDuration;

    public List<BoostTutorialViewData> boostTutorialViewData;

    Contexts _contexts;

    static TapticFeedbackService tapticFeedbackService { get { return AppServices.tapticFeedbackService; } }
    static ThemeService themeService { get { return AppServices.themeService; } }

    public override string id { get { return "BoosterTutorial"; } }

    // - public
    public override void Awake() {
        base.Awake();
        _contexts = Contexts.sharedInstance;
        // Copies clearTex into the video's render texture so it does not show a frame from an
        // earlier clip.
        Graphics.Blit(clearTex, renderTex);
    }

    public override void Show(Action onShowComplete) {
        Graphics.Blit(clearTex, renderTex);
        if (_contexts.gameState.hasBoosterTutorialState) {
            SetBoosterTutorial(_contexts.gameState.boosterTutorialState.value);
        }

        base.Show(onShowComplete);

        // The background starts fully transparent and fades to its configured alpha over
        // fadeInDuration. The scale-up is delayed by the same time, so it begins after the fade.
        var color = background.color;
        color.a = 0;
        background.color = color;
        color.a = background.alpha;
        DOTween.To(() => background.color, c => background.color = c, color, fadeInDuration).Play();

        scaleContainer.localScale = Vector3.zero;
        scaleContainer.DOScale(Vector3.one, scaleDuration)
            .SetDelay(fadeInDuration)
            .SetEase(Ease.OutBack)
            .OnComplete(onShown)
            .Play();
        tapticFeedbackService.QueueNotification(NotificationFeedback.Success);
    }

    protected override void onShown() {
        // The close listeners are added here and not in Show, so clicks during the entry animation
        // do nothing.
        Time.timeScale = 0;
        _contexts.inputAction.CreatePauseGame(true);

        closeButton.onClick.AddListener(onCloseClicked);
        okButton.onClick.AddListener(onCloseClicked);
        base.onShown();
    }

    public override void Hide(Action onHideComplete) {
        base.Hide(onHideComplete);

        closeButton.onClick.RemoveListener(onCloseClicked);
        okButton.onClick.RemoveListener(onCloseClicked);

        // Time scale is restored before the exit tweens start, so they advance under normal time.
        Time.timeScale = 1;
        _contexts.inputAction.CreateResumeGame();

        var color = background.color;
        color.a = 0;
        DOTween.To(()=> background.color, c=> background.color = c, color, scaleDuration).Play();
        scaleContainer.DOScale(Vector3.zero, scaleDuration)
            .SetEase(Ease.InBack)
            .OnComplete(onHidden)
            .Play();
    }

    // - private
    void onCloseClicked() {
        popupService.Pop();
    }

    // - public
    public void SetBoosterTutorial(BoostType booster) {
        // Uses the first entry whose type matches the requested boost.
        var viewData = boostTutorialViewData.Find(d => d.type == booster);
        boosterExplanationTextView.text = viewData.explanation;
        boosterIcon.sprite = viewData.icon;
        boosterVideoPlayer.clip = viewData.clip;
    }
}
