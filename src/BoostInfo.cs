/*
 * Makes a text and an arrow pulse between the theme accent colour and a less saturated version of
 * it for as long as the object is enabled. Enabling restarts the tweens and follows theme changes;
 * disabling unsubscribes, kills the tweens and restores the accent colour.
 */
using DG.Tweening;
using UnityEngine;

public class BoostInfo : MonoBehaviour {

    public FlexibleText text;
    public FlexibleText arrow;

    Tween _textTween;
    Tween _arrowTween;

    static ThemeService themeService { get { return AppServices.themeService; } }

	void OnEnable () {
		startBlinking();
	}

    void OnDisable() {
        themeService.OnThemeChanged -= onThemeChanged;
        reset();
    }

    void startBlinking() {
        reset();
        float duration = 0.8f;
        float H, S, V;
        Color.RGBToHSV(themeService.currentTheme.uiAccentColor, out H, out S, out V);
        // Cuts saturation by a fifth while keeping hue and value, so S 0.5 becomes 0.4 and the
        // pulse stays in the accent hue.
        S *= 0.8f;
        var finalColor = Color.HSVToRGB(H, S, V);
        _textTween = DOTween.To(() => text.color, c => text.color = c, finalColor, duration)
            .SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutExpo).Play();
        _arrowTween = DOTween.To(() => arrow.color, c => arrow.color = c, finalColor, duration)
            .SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutExpo).Play();

        themeService.OnThemeChanged += onThemeChanged;
        // Subscribed on every enable and removed again in OnDisable.
        onThemeChanged(themeService.currentTheme);
    }

    void onThemeChanged(ITheme theme) {
        text.color = theme.uiAccentColor;
        arrow.color = theme.uiAccentColor;
    }

    /// <summary>
    /// Killing earlier tweens before a restart keeps two loops from writing the same colour.
    /// </summary>
    void reset() {
        if (_textTween != null) {
            _textTween.Kill();
        }
        
        if (_arrowTween != null) {
            _arrowTween.Kill();
        }

        text.color = themeService.currentTheme.uiAccentColor;
        arrow.color = themeService.currentTheme.uiAccentColor;
    }
}
