/*
 * Process-wide services held in static fields and created by their static initializers. They cover
 * user data, game configuration, themes with a change event, a popup registry with a show stack,
 * and a lookup of a piece's eight neighbours.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppServices {
    /// <summary>
    /// These fields are writable, and callers such as ShuffleBoostButton read them through
    /// properties on every use, so later calls see a replaced service.
    /// </summary>
    public static PopupService popupService = new PopupService();
    public static UserDataService userDataService = new UserDataService();
    public static ThemeService themeService = new ThemeService();
    public static ConfigService configService = new ConfigService();
    public static AdService adService = new AdService();
    public static TapticFeedbackService tapticFeedbackService = new TapticFeedbackService();
}

public static class GameServices {
    public static AudioService audioService = new AudioService();
    public static EntityService entityService = new EntityService();
}

public class UserDataService {
    // A purchase: nothing here buys it.
    public bool noAds;
    public int interstitialsSeen;
    public bool shuffleBoostTutorialSeen;
}

public class ConfigService {
    public GameConfig gameConfig = new GameConfig();
}

public class GameConfig {
    public int boardWidth = 5;
    public int boardHeight = 5;
    // Seconds.
    public int shuffleBoostCooldown = 10;
    public int shuffleBoostNoAdsCooldown = 5;
    public int unlockScoreMultiplierBoostAtAndroid = 500;
    /// <summary>
    /// UnlockShuffleBoostSystem compares the XP value against this with &gt;=: 199 leaves the
    /// shuffle boost locked, 200 unlocks it.
    /// </summary>
    public int unlockShuffleBoostAt = 200;
}

public interface ITheme {
    Color uiAccentColor { get; }
    Color boostButtonCooldownColor { get; }
    Color boostButtonLockColor { get; }
}

public class DefaultTheme : ITheme {
    public Color uiAccentColor { get; set; } = new Color(1f, 0.5f, 0f, 1f);
    public Color boostButtonCooldownColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    public Color boostButtonLockColor { get; set; } = new Color(0.3f, 0.3f, 0.3f, 1f);
}

public class ThemeService {
    public event Action<ITheme> OnThemeChanged;

    ITheme _currentTheme = new DefaultTheme();

    public ITheme currentTheme {
        get { return _currentTheme; }
        set {
            // There is no equality check: assigning the same theme again still raises
            // OnThemeChanged, and the new value, null included, is passed on.
            _currentTheme = value;
            if (OnThemeChanged != null) {
                OnThemeChanged(value);
            }
        }
    }
}

public class PopupService {
    readonly Dictionary<string, AbstractPopup> _popups = new Dictionary<string, AbstractPopup>();
    readonly Stack<AbstractPopup> _stack = new Stack<AbstractPopup>();

    public void Register(AbstractPopup popup) {
        // Indexer assignment, so a second popup with the same id replaces the first instead of
        // throwing.
        _popups[popup.id] = popup;
    }

    public void Push(string id, Action onShown) {
        // An unregistered id throws here, before the stack changes.
        var popup = _popups[id];
        _stack.Push(popup);
        popup.Show(onShown);
    }

    public void Pop() {
        // Hides the most recent Push with no callback; popping an empty stack throws. A popup
        // pushed twice is on the stack twice and needs two pops.
        _stack.Pop().Hide(null);
    }
}

public class EntityService {

    public PieceConnection8 GetConnections8(GameEntity entity) {
        var game = Contexts.sharedInstance.game;
        int x = entity.positionX.value;
        int y = entity.positionY.value;
        var connections = new PieceConnection8();
        // y + 1 is top and x - 1 is left: for a piece at (2, 2), topLeft looks up (1, 3) and
        // bottomRight (3, 1). The piece must have both position components.
        connections.topLeft = game.GetEntityWithPosition(x - 1, y + 1);
        connections.top = game.GetEntityWithPosition(x, y + 1);
        connections.topRight = game.GetEntityWithPosition(x + 1, y + 1);
        connections.left = game.GetEntityWithPosition(x - 1, y);
        connections.right = game.GetEntityWithPosition(x + 1, y);
        connections.bottomLeft = game.GetEntityWithPosition(x - 1, y - 1);
        connections.bottom = game.GetEntityWithPosition(x, y - 1);
        connections.bottomRight = game.GetEntityWithPosition(x + 1, y - 1);
        return connections;
    }
}
