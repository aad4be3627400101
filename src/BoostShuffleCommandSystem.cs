/*
 * Reactive Entitas system that handles a shuffle-boost command by rearranging every board piece.
 * With no-ads the shuffle runs at once. Otherwise a rewarded video is shown: the shuffle runs only
 * if the reward was granted, and the two other callbacks set a game-state flag that a no-ad option
 * is available. A shuffle blocks the boost with a cooldown right away; 0.5 s later it strips all
 * piece positions, puts the most common score group in a square block near the centre, and fills
 * the remaining cells in serpentine order by descending score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Entitas;
using UnityEngine;

public sealed class BoostShuffleCommandSystem : ReactiveSystem<CommandEntity> {
    /// <summary>
    /// Reused list that GetEntities fills with the current pieces.
    /// </summary>
    readonly List<GameEntity> _pieceBuffer = new List<GameEntity>();
    readonly Contexts _contexts;

    public BoostShuffleCommandSystem(Contexts contexts) : base(contexts.command) {
        _contexts = contexts;
    }

    protected override void Execute(List<CommandEntity> entities) {
        if (userDataService.noAds) {
            boostShuffle();
        } else {
            adService.ShowRewardedVideo(
                "BoostShuffle",
                (receivedReward) => {
                    if (receivedReward) {
                        boostShuffle();
                    }
                },
                () => {
                    _contexts.gameState.isShuffleBoostNoAdAvailable = true;
                },
                () => {
                    _contexts.gameState.isShuffleBoostNoAdAvailable = true;
                });
        }

        // Marks the command processed as soon as it is handled, whatever the ad outcome.
        // SingleEntity expects exactly one collected command.
        entities.SingleEntity().isProcessed = true;
    }

    void boostShuffle() {
        DOTween.Sequence()
            .AppendInterval(0.5f)
            .AppendCallback(applyBoost)
            .Play();
        // Runs immediately, so the cooldown starts 0.5 s before the pieces move.
        blockBoost();
    }

    void applyBoost() {
        var filter = _contexts.game.GetGroup(CustomGameMatcher.Piece);
        foreach (var e in filter.GetEntities(_pieceBuffer)) {
            // Positions are removed first because clusterShuffle adds new ones, and Entitas
            // rejects adding a component that is already present.
            e.RemovePositionX();
            e.RemovePositionY();
        }
        clusterShuffle(_pieceBuffer);
        _contexts.gameState.ReplaceActivatedBoosts(_contexts.gameState.activatedBoosts.value + 1);
        _contexts.game.isShuffleBoosted = true;
    }

    void clusterShuffle(List<GameEntity> pieces) {
        // Groups pieces by score, most common first. Example: 12 pieces of score 2, 10 of 4 and 8
        // of 8 put the score-2 group first.
        var allClusters = pieces
            .GroupBy(e => e.pieceScore.value)
            .OrderByDescending(g => g.Count())
            .ToArray();
        int boardWidth = configService.gameConfig.boardWidth;
        int boardHeight = configService.gameConfig.boardHeight;
        var largestCluster = allClusters.First().ToArray();
        var possiblePositions = new List<Vector2Int>();
        // Candidate cells are the first pieces.Count cells in row-major order; with width 6, index
        // 7 is (1,1).
        for (int i = 0; i < pieces.Count; i++) {
            possiblePositions.Add(new Vector2Int(
                i % boardWidth,
                i / boardWidth));
        }

        // Side of the smallest square that holds the largest group. Example: 12 pieces gives
        // ceil(sqrt 12) = 4, and on an 8x8 board the block starts at (2,2), filling three rows.
        int cSize = (int)Math.Ceiling(Math.Sqrt(largestCluster.Length));
        var startingPosition = new Vector2Int(
            boardWidth / 2 - cSize / 2,
            boardHeight / 2 - cSize / 2);

        for (int i = 0; i < largestCluster.Count(); i++) {
            var p = largestCluster[i];
            int x = i % cSize + startingPosition.x;
            int y = i / cSize + startingPosition.y;
            p.AddPositionX(x);
            p.AddPositionY(y);
            possiblePositions.Remove(new Vector2Int(x, y));
        }

        // Orders cells by row, left to right on even rows and right to left on odd rows, giving a
        // serpentine fill.
        possiblePositions.Sort((v1,v2) => {
            if (v1.y != v2.y) {
                return v1.y - v2.y;
            }
            return v1.y % 2 == 0 ? v1.x - v2.x : v2.x - v1.x;
        });

        // The remaining groups are ordered by score, highest first, so higher scores take the
        // earliest cells of the snake.
        allClusters = allClusters
            .Skip(1)
            .OrderByDescending(g => g.Key)
            .ToArray();
        for (int j = 0; j < allClusters.Length; j++) {
            foreach (var p in allClusters[j]) {
                // Each piece takes the next free cell and removes it from the list.
                var newPosition = possiblePositions.First();
                p.AddPositionX(newPosition.x);
                p.AddPositionY(newPosition.y);
                possiblePositions.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Places an ordered array in serpentine order: index i goes to row i / width, with the column
    /// reversed on odd rows. With width 6, i = 7 lands at (4,1).
    /// </summary>
    void snakeShuffle(GameEntity[] orderedPieces) {
        for (int i = 0; i < orderedPieces.Length; i++) {
            var entity = orderedPieces[i];
            var y = i / configService.gameConfig.boardWidth;
            var x = i % configService.gameConfig.boardWidth;
            if (y % 2 != 0) {
                x = configService.gameConfig.boardWidth - 1 - x;
            }
            entity.AddPositionX(x);
            entity.AddPositionY(y);
        }
    }

    void blockBoost() {
        // The standard cooldown applies when no purchased boosts remain, otherwise the no-ads
        // cooldown. It is used as both the current and the start value, with autoDestroy set.
        int cooldown = _contexts.gameState.purchasedBoosts.value == 0 ?
                configService.gameConfig.shuffleBoostCooldown :
                configService.gameConfig.shuffleBoostNoAdsCooldown;
        _contexts.gameState.isBlockShuffleBoost = true;
        _contexts.gameState.blockShuffleBoostEntity.AddCooldown(
            cooldown, cooldown, true);
    }

    protected override ICollector<CommandEntity> GetTrigger(IContext<CommandEntity> context) {
        return context.CreateCollector(CommandMatcher.BoostShuffle);
    }

    /// <summary>
    /// The trigger collects entities that gain BoostShuffle; this check drops any that lost the
    /// flag before Execute.
    /// </summary>
    protected override bool Filter(CommandEntity entity) {
        return entity.isBoostShuffle;
    }

    static ConfigService configService { get { return AppServices.configService; } }
    static AdService adService { get { return AppServices.adService; } }
    static UserDataService userDataService { get { return AppServices.userDataService; } }
}
