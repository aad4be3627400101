/*
 * Turns a Link input action into a CreateLink command, but only when the target cell holds an
 * entity that may extend the current link. The base system collects Link entities, filters them
 * with Filter, and uses validate to decide whether createCommands runs.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LinkInputActionSystem : AbstractInputActionSystem {

    public LinkInputActionSystem(Contexts contexts) : base(contexts) { }

    protected override ICollector<InputActionEntity> GetTrigger(IContext<InputActionEntity> context) {
        return context.CreateCollector(InputActionMatcher.Link);
    }

    protected override bool Filter(InputActionEntity entity) {
        return entity.hasLink;
    }

    static EntityService entityService { get { return GameServices.entityService; } }

    /// <summary>
    /// Accepts only a single action. The piece at the target cell must match the current link
    /// score, or any piece is accepted when no score is set. When a link head exists, the piece
    /// must also be among the head's GetConnections8 entities. Example: the score is 3 and the
    /// piece's score is 5, so validate returns false.
    /// </summary>
    protected override bool validate(List<InputActionEntity> entities) {

        if (entities.Count == 1) {

            var link = entities.SingleEntity().link;

            var entity = _contexts.game.GetEntityWithPosition(link.x, link.y);

            if (entity != null) {

                if (!_contexts.gameState.hasCurrentLinkScore || _contexts.gameState.currentLinkScore.value == entity.pieceScore.value) {
                    if (!_contexts.game.isLinkHead) {
                        return true;
                    } else {
                        // A linear scan is enough because the connection list holds at most eight
                        // entities.
                        foreach (var neighbour in entityService.GetConnections8(_contexts.game.linkHeadEntity).entities) {
                            if (neighbour == entity)
                                return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    protected override void createCommands(List<InputActionEntity> entities) {

        // SingleEntity expects exactly one entity, which validate checks with its Count == 1 test.
        var link = entities.SingleEntity().link;

        _contexts.command.CreateLink(link.x, link.y);
    }
}
