/*
 * Drives the shuffle boost button through the program's typed lines (xp, shuffle, close, wait,
 * noads, info) and reads the printed button, popup and commands lines, or the view's fields, to
 * check its lock, first-click tutorial, cooldown fill, no-ads label, paid sprites, theme colours
 * and hint pulse. The shared helper unlocks the button with 200 xp, clicks once to see the
 * tutorial and closes it, so later clicks act as real boosts.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : GameTest {

    void unlockAndSeeTutorial() {
        Program.Run("xp 200");
        Program.Run("shuffle");
        Program.Run("close");
    }

    void startRound() {
        // A RoundStarted entity makes the button act as it does during a round.
        contexts.gameState.CreateEntity().AddComponent(GameStateComponentsLookup.RoundStarted, new RoundStartedComponent());
    }

    [Fact]
    public void LockFillFollowsXpUntilUnlocked() {
        // 50 xp stays below the 200 that unlocks the button in the other tests, so the lock
        // background keeps a fill of 0.75.
        Program.Run("xp 50");
        Assert.Equal(0.75f, button.lockBackground.fillAmount);
    }

    [Fact]
    public void UnlockShowsThePulsingTutorialIconAtOnceOutsideARound() {
        // Outside a round the unlock is immediate: lock fill 0, lock image hidden, and an icon
        // scale above 1 shows the pulse has already begun.
        Assert.Equal("button: lock 0, cooldown 0, icon iconTutorialSprite, no-ads label hidden", shown("xp 200", "button"));
        Assert.False(button.lockImage.gameObject.activeSelf);
        Assert.True(button.icon.transform.localScale.x > 1);
    }

    [Fact]
    public void UnlockAnimatesTheLockDuringARound() {
        // During a round the lock image stays visible while it animates, and is gone 0.6 seconds
        // later, when the icon has taken the theme's accent colour.
        startRound();
        Program.Run("xp 200");
        Assert.True(button.lockImage.gameObject.activeSelf);
        Program.Run("wait 0.6");
        Assert.False(button.lockImage.gameObject.activeSelf);
        Assert.Equal(AppServices.themeService.currentTheme.uiAccentColor, button.icon.color);
    }

    [Fact]
    public void FirstClickShowsTheTutorialAndPausesOnceShown() {
        Program.Run("xp 200");
        // The first click opens the popup with the first tutorial entry, stops time, queues a
        // PauseGame input action with value true and one success haptic, marks the tutorial seen
        // and turns the icon back from the tutorial sprite.
        Assert.Equal("popup: \"" + Program.popup.boostTutorialViewData[0].explanation + "\"", shown("shuffle", "popup"));
        Assert.Equal(BoostType.Shuffle, contexts.gameState.boosterTutorialState.value);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(contexts.inputAction.GetEntities(), e => e.GetComponent(InputActionComponentsLookup.PauseGame) is PauseGameComponent { value: true });
        Assert.Equal(new[] { NotificationFeedback.Success }, AppServices.tapticFeedbackService.queued);
        Assert.True(AppServices.userDataService.shuffleBoostTutorialSeen);
        Assert.Equal("iconSprite", button.icon.sprite.name);
    }

    [Fact]
    public void CloseResumesAndHidesThePopup() {
        unlockAndSeeTutorial();
        Assert.Equal(1, Time.timeScale);
        Assert.Contains(contexts.inputAction.GetEntities(), e => e.isResumeGame);
        Assert.False(Program.popup.gameObject.activeSelf);
        // The ok button is clicked once the popup is already hidden; nothing is asserted, so the
        // test only needs that click not to throw.
        Program.popup.okButton.onClick.Invoke();
    }

    [Fact]
    public void LaterClicksActivateTheBoostUntilItIsBlocked() {
        unlockAndSeeTutorial();
        // A real click ends the pulse, so the icon's scale is back to 1, and one frame later the
        // BoostShuffle command has been processed.
        button.boostButton.onClick.Invoke();
        Assert.Equal(1, button.icon.transform.localScale.x);
        Assert.Equal("commands: BoostShuffle Processed", shown("wait 0.1", "commands"));
        // A second click right away gives no command, since the first boost blocked the shuffle.
        Assert.Equal("commands: ", shown("shuffle", "commands"));
    }

    [Fact]
    public void CooldownFillFallsToReady() {
        unlockAndSeeTutorial();
        startRound();
        contexts.gameState.CreateEntity().AddCooldown(3, 6, false);
        // After the shuffle the cooldown fill is 1; it is 0.9 one second later and 0 after nine
        // more, so it empties over ten seconds.
        Assert.Equal("button: lock 0, cooldown 1, icon iconSprite, no-ads label hidden", shown("shuffle", "button"));
        Program.Run("wait 1");
        Assert.Equal(0.9f, button.cooldownImage.fillAmount);
        Program.Run("wait 9");
        Assert.Equal(0, button.cooldownImage.fillAmount);
        // The ready sound is queued exactly once, when the fill reaches 0.
        Assert.Equal(new[] { button.readySound }, GameServices.audioService.queued);
    }

    [Fact]
    public void NoVideoShowsTheNoAdsLabelForTwoSeconds() {
        unlockAndSeeTutorial();
        AppServices.adService.available = false;
        // The second click, 1.5 seconds after the first, restarts the two-second label: it still
        // shows at 3 seconds from the first click and is hidden half a second later.
        Program.Run("shuffle");
        Program.Run("wait 1.5");
        Program.Run("shuffle");
        Assert.EndsWith("label shown", shown("wait 1.5", "button"));
        Assert.EndsWith("label hidden", shown("wait 0.5", "button"));
        Program.Run("shuffle");
        // Buying no-ads through the noads line hides the label at once.
        Assert.EndsWith("label hidden", shown("noads", "button"));
    }

    [Fact]
    public void PurchasesSwapThePaidSpritesAfterUnlock() {
        unlockAndSeeTutorial();
        // One purchased boost swaps in the paid icon, and going back to 0 restores the cooldown
        // sprite.
        contexts.gameState.ReplacePurchasedBoosts(1);
        Assert.EndsWith("icon iconPaidSprite, no-ads label hidden", shown("wait 0.1", "button"));
        contexts.gameState.ReplacePurchasedBoosts(0);
        Program.Run("wait 0.1");
        Assert.Equal("cooldownSprite", button.cooldownImage.sprite.name);
        AppServices.userDataService.noAds = true;
        // The count is replaced again, still 0, after noAds is set; with noAds the paid icon shows
        // even without purchases.
        contexts.gameState.ReplacePurchasedBoosts(0);
        Assert.EndsWith("icon iconPaidSprite, no-ads label hidden", shown("wait 0.1", "button"));
    }

    [Fact]
    public void ColoursFollowTheTheme() {
        // A new theme repaints the icon, the lock background and the hint arrow straight away,
        // without a frame passing.
        var theme = new DefaultTheme { uiAccentColor = new Color(0, 1, 0, 1), boostButtonLockColor = Color.clear };
        AppServices.themeService.currentTheme = theme;
        Assert.Equal(theme.uiAccentColor, button.icon.color);
        Assert.Equal(Color.clear, button.lockBackground.color);
        Assert.Equal(theme.uiAccentColor, Program.hint.arrow.color);
    }

    [Fact]
    public void HintPulsesWhileEnabled() {
        Color.RGBToHSV(AppServices.themeService.currentTheme.uiAccentColor, out float h, out float s, out float v);
        Program.Run("wait 0.7");
        // After 0.7 seconds the hint text has the accent colour with its saturation cut to 0.8,
        // compared as rounded strings to avoid float drift through the HSV conversion.
        Assert.Equal(Color.HSVToRGB(h, s * 0.8f, v).ToString(), Program.hint.text.color.ToString());
        button.info.gameObject.SetActive(false);
        Program.Run("wait 0.4");
        // Once the info is hidden the arrow returns to the plain accent colour and no longer
        // follows later theme changes.
        Assert.Equal(AppServices.themeService.currentTheme.uiAccentColor, Program.hint.arrow.color);
        AppServices.themeService.currentTheme = new DefaultTheme { uiAccentColor = Color.clear };
        Assert.NotEqual(Color.clear, Program.hint.arrow.color);
    }

    [Fact]
    public void InfoClickHidesTheInfo() {
        bool hidden = false;
        button.OnInfoHidden += () => hidden = true;
        // Clicking the info raises OnInfoHidden and the printout ends with the hint hidden.
        Assert.EndsWith("hint hidden", Program.Run("info"));
        Assert.True(hidden);
    }
}
