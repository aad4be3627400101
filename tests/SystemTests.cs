/*
 * Checks the game's systems by typing lines into the program and reading its printed commands,
 * state and board lines after each frame. The test class also registers itself as a listener for
 * link, cooldown and no-ad-available events, and each callback appends to one string that the
 * tests compare at the end. Cases cover tap-to-link rules, one-per-frame resolve, resume and start
 * commands, the shuffle boost with its cooldown, ad gate and narrow boards, the score-multiplier
 * unlock, frame cleanup and neighbour counts.
 */
using System;
using System.Linq;
using Entitas;
using Xunit;

public class SystemTests : GameTest, IInputActionLinkListener, ICooldownListener, IShuffleBoostNoAdAvailableListener {

    string _heard = "";

    /// <summary>
    /// Each heard tap appends its coordinates as "x,y " so a sequence of taps reads as one string.
    /// </summary>
    void IInputActionLinkListener.OnLink(InputActionEntity entity, int x, int y) { _heard += entity.link.x + "," + y + " "; }
    void ICooldownListener.OnCooldown(GameStateEntity entity, int value, int startValue, bool autoDestroy) { _heard += value + " "; }
    void IShuffleBoostNoAdAvailableListener.OnShuffleBoostNoAdAvailable(GameStateEntity entity) { _heard += "no ad"; }

    [Fact]
    public void TapOnAPieceGivesALinkCommand() {
        // With no link under way, tapping the piece at 1,2 gives a Link command for that cell.
        Assert.Equal("commands: Link(1, 2)", shown("tap 1 2", "commands"));
    }

    [Fact]
    public void LinkNeedsOneTapOnAPieceOfTheChainsScoreNextToTheHead() {
        piece(1, 1).pieceScore.value = piece(2, 2).pieceScore.value = piece(3, 3).pieceScore.value = 2;
        piece(1, 2).pieceScore.value = 3;
        // With a link score of 2 set but no link head, even a tap on a piece scoring 2 gives no
        // command.
        contexts.gameState.CreateEntity().AddComponent(GameStateComponentsLookup.CurrentLinkScore, new CurrentLinkScoreComponent { value = 2 });
        contexts.inputAction.CreateEntity().AddLink(2, 2);
        Assert.Equal("commands: ", shown("tap 1 1", "commands"));
        piece(1, 1).AddComponent(GameComponentsLookup.LinkHead, new LinkHeadComponent());
        // After 1,1 becomes the head, these fail for different reasons: 1,2 scores 3, 5,1 lies off
        // the five-wide board, and 3,3 scores 2 but is two cells from the head.
        foreach (var line in new[] { "tap 1 2", "tap 5 1", "tap 3 3" }) {
            Assert.Equal("commands: ", shown(line, "commands"));
        }
        // 2,2 scores 2 and is the head's diagonal neighbour, so it gives Link(2, 2).
        Assert.Equal("commands: Link(2, 2)", shown("tap 2 2", "commands"));
    }

    [Fact]
    public void ResolveGivesOneCommandAFrameWhileALinkOriginExists() {
        // Without a LinkOrigin piece the resolve line gives no command; with one and a
        // ResolveBoard input action, exactly one command appears.
        Assert.Equal("commands: ", shown("resolve", "commands"));
        piece(0, 0).AddComponent(GameComponentsLookup.LinkOrigin, new LinkOriginComponent());
        contexts.inputAction.CreateEntity().isResolveBoard = true;
        Assert.Equal("commands: ResolveBoard", shown("resolve", "commands"));
    }

    [Fact]
    public void ResumeGivesOneCommandAFrameWhileTheGameIsPaused() {
        // Resume only gives a command while a GamePaused entity exists.
        Assert.Equal("commands: ", shown("resume", "commands"));
        contexts.gameState.CreateEntity().AddComponent(GameStateComponentsLookup.GamePaused, new GamePausedComponent());
        contexts.inputAction.CreateEntity().isResumeGame = true;
        Assert.Equal("commands: ResumeGame", shown("resume", "commands"));
    }

    [Fact]
    public void StartRoundGivesOneCommandAFrame() {
        contexts.inputAction.CreateEntity().isStartRound = true;
        Assert.Equal("commands: StartRound", shown("start", "commands"));
    }

    [Fact]
    public void LinkListenersHearEachTap() {
        contexts.inputAction.CreateEntity().AddInputActionLinkListener(this);
        Program.Run("tap 1 2");
        Program.Run("tap 4 0");
        // Both taps reach the listener in order, one per Link input action.
        Assert.Equal("1,2 4,0 ", _heard);
    }

    [Fact]
    public void ShuffleGathersTheMostCommonScoreThenCoolsDown() {
        var pieces = contexts.game.GetGroup(CustomGameMatcher.Piece).GetEntities();
        for (int i = 0; i < pieces.Length; i++) {
            // Of the 25 pieces, 11 score 3, 8 score 2 and 6 score 1, so 3 is the most common
            // score.
            pieces[i].pieceScore.value = i < 11 ? 3 : i < 19 ? 2 : 1;
        }
        int boosted = 0;
        contexts.game.GetGroup(GameMatcher.ShuffleBoosted).OnEntityAdded += (e, c) => boosted++;
        contexts.gameState.CreateEntity().AddCooldownListener(this);
        contexts.command.CreateEntity().isBoostShuffle = true;
        var screen = Program.Run("wait 0.1");
        Assert.Contains("commands: BoostShuffle Processed\n", screen);
        // The block and a Cooldown of 10 appear in the same frame the BoostShuffle command is
        // processed.
        Assert.Contains("BlockShuffleBoost Cooldown(10, 10, True)", screen);
        screen = Program.Run("wait 0.5");
        // After the shuffle the printed board keeps the same counts (6 ones, 8 twos, 11 threes),
        // with the 3s gathered together in the last rows.
        Assert.Contains("board:\n1 1 1 1 1\n1 2 2 2 2\n3 3 3 2 2\n3 3 3 3 2\n3 3 3 3 2\n", screen);
        Assert.Contains("ActivatedBoosts(1)", screen);
        Assert.Equal(1, boosted);
        Assert.False(contexts.game.isShuffleBoosted);
        Program.Run("wait 10");
        // The listener hears each second of the ten-second cooldown, 11 values from 10 down to 0,
        // after which the block is lifted.
        Assert.Equal("10 9 8 7 6 5 4 3 2 1 0 ", _heard);
        Assert.False(contexts.gameState.isBlockShuffleBoost);
    }

    [Fact]
    public void ShuffleFillsABoardWiderThanHigh() {
        // With a board height of 4 the top row is destroyed, and the shuffle must still fill every
        // cell of the 5 by 4 board; i % 5 and i / 5 walk x then y over the 20 cells.
        AppServices.configService.gameConfig.boardHeight = 4;
        for (int x = 0; x < 5; x++) {
            piece(x, 4).Destroy();
        }
        contexts.command.CreateEntity().isBoostShuffle = true;
        Program.Run("wait 0.6");
        Assert.Equal(20, Enumerable.Range(0, 20).Count(i => piece(i % 5, i / 5) != null));
    }

    [Fact]
    public void ShuffleWaitsForAVideoUnlessAdsWereBought() {
        var board = shown("wait 0", "board");
        contexts.gameState.CreateEntity().AddShuffleBoostNoAdAvailableListener(this);
        AppServices.adService.available = false;
        contexts.command.CreateEntity().isBoostShuffle = true;
        // With no video available nothing is blocked, the no-ad listener fires once and the board
        // is left as it was.
        Assert.DoesNotContain("BlockShuffleBoost", shown("wait 1", "state"));
        Assert.Equal("no ad", _heard);
        Assert.Equal(board, shown("wait 0", "board"));
        AppServices.userDataService.noAds = true;
        contexts.gameState.ReplacePurchasedBoosts(1);
        contexts.command.CreateEntity().isBoostShuffle = true;
        // With noAds and one purchased boost the shuffle runs without a video, and its cooldown is
        // 5 rather than the usual 10.
        Assert.EndsWith("ActivatedBoosts(1) TotalXpEvents(0) BlockShuffleBoost Cooldown(5, 5, True)", shown("wait 0.6", "state"));
    }

    [Fact]
    public void ScoreMultiplierUnlocksAt500XpAndStays() {
        // 499 xp is short of the 500 that unlocks the multiplier, and once unlocked it stays so
        // after a further xp line.
        Program.Run("xp 499");
        Assert.False(contexts.gameState.isScoreMultiplierBoostUnlocked);
        Program.Run("xp 500");
        Program.Run("xp 10");
        Assert.True(contexts.gameState.isScoreMultiplierBoostUnlocked);
    }

    [Fact]
    public void CleanupDestroysMarkedEntitiesAndClearsMerged() {
        // One bare entity is made for each marker component; after a frame only the 25 board
        // pieces remain and the merged flag is cleared.
        foreach (var index in new[] { GameComponentsLookup.Destroyed, GameComponentsLookup.CollisionProxy,
                GameComponentsLookup.DamageProxy, GameComponentsLookup.ScoreMultiplierBoosted, GameComponentsLookup.ShuffleBoosted }) {
            contexts.game.CreateEntity().AddComponent(index, (IComponent)Activator.CreateInstance(GameComponentsLookup.componentTypes[index]));
        }
        piece(0, 0).isMerged = true;
        Program.Run("wait 0.1");
        Assert.Equal(25, contexts.game.GetEntities().Length);
        Assert.False(piece(0, 0).isMerged);
    }

    [Fact]
    public void NeighboursAreTheExistingPiecesAround() {
        // On the 5 by 5 board a corner has 3 neighbours, an edge middle 5 and the centre 8.
        Assert.Equal(3, GameServices.entityService.GetConnections8(piece(0, 0)).entities.Length);
        Assert.Equal(5, GameServices.entityService.GetConnections8(piece(2, 4)).entities.Length);
        Assert.Equal(8, GameServices.entityService.GetConnections8(piece(2, 2)).entities.Length);
    }
}
