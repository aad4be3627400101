/*
 * Checks small building blocks against the board the base class loads: the random service's
 * ranges, the order in which neighbour lists give their entities, the debug tracker's printed
 * lines and the position-X index as a piece moves and loses its column.
 */
using System;
using System.IO;
using Xunit;

public class BuildTests : GameTest {

    [Fact]
    public void RandomServiceStaysInItsBounds() {
        var random = new RandomService(7);
        for (int i = 0; i < 500; i++) {
            // The upper bound of Int is exclusive, so Int(2, 5) yields only 2, 3 or 4, and
            // Float(2, 6) stays below 6.
            Assert.InRange(random.Int(2, 5), 2, 4);
            Assert.InRange(random.Float(2, 6), 2f, 5.9999f);
            Assert.InRange(random.Element(new[] { 7, 8 }), 7, 8);
            // Over 500 draws from seed 7, a chance of 0 is never true and a chance of 1 is always
            // true.
            Assert.False(random.Bool(0));
            Assert.True(random.Bool(1));
        }
    }

    [Fact]
    public void ConnectionsListOnlyTheSetNeighboursInOrder() {
        GameEntity a = piece(0, 0), b = piece(1, 1), c = piece(2, 2);
        // Unset neighbours are skipped and the rest keep a fixed order, so left comes before
        // bottom, and topRight before left before bottomRight.
        Assert.Equal(new[] { a, b }, new PieceConnection4 { left = a, bottom = b }.entities);
        Assert.Equal(new[] { a, b, c }, new PieceConnection8 { topRight = a, left = b, bottomRight = c }.entities);
    }

    [Fact]
    public void DebugTrackerPrintsUnderTheLoggersName() {
        var stdout = Console.Out;
        var output = new StringWriter();
        // Console output is captured in a writer and the real stdout is put back before the
        // assert, so later tests print normally.
        Console.SetOut(output);
        AppServices.userDataService.interstitialsSeen = 3;
        new DebugTracker().TrackRewardedVideoShow("BoostShuffle");
        new DebugTracker().TrackInterstitialShow();
        Console.SetOut(stdout);
        // The interstitial line has no separator before the seen count.
        Assert.Equal("DebugTracker: TrackRewardedVideoShow BoostShuffle\nDebugTracker: TrackInterstitialShowinterstitialsSeen: 3\n",
            output.ToString());
    }

    [Fact]
    public void PiecesWithPositionXFollowReplacesAndRemoves() {
        var moved = piece(1, 2);
        // Column 1 holds five pieces on the loaded 5 by 5 board, and column 3 goes from five to
        // six once the piece moves there.
        Assert.Equal(5, contexts.game.GetPiecesWithPositionX(1).Count);
        moved.ReplaceComponent(GameComponentsLookup.PositionX, new PositionXComponent { value = 3 });
        Assert.DoesNotContain(moved, contexts.game.GetPiecesWithPositionX(1));
        Assert.Equal(6, contexts.game.GetPiecesWithPositionX(3).Count);
        moved.RemovePositionX();
        Assert.DoesNotContain(moved, contexts.game.GetPiecesWithPositionX(3));
    }
}
