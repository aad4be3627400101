using System.Linq;
using Entitas;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scene afresh on new contexts and services, as the program starts.
public abstract class GameTest {

    protected readonly Contexts contexts = new Contexts();
    protected readonly ShuffleBoostButton button;

    protected GameTest() {
        Contexts.sharedInstance = contexts;
        AppServices.popupService = new PopupService();
        AppServices.configService = new ConfigService();
        AppServices.userDataService = new UserDataService();
        AppServices.themeService = new ThemeService();
        AppServices.adService = new AdService();
        AppServices.tapticFeedbackService = new TapticFeedbackService();
        GameServices.audioService = new AudioService();
        Time.timeScale = 1;
        Program.Load();
        button = Program.button;
    }

    protected GameEntity piece(int x, int y) {
        return contexts.game.GetEntityWithPosition(x, y);
    }

    // The printout's line that starts with the given word, after the typed line ran.
    protected static string shown(string line, string word) {
        return Program.Run(line).Split('\n').First(l => l.StartsWith(word));
    }
}
