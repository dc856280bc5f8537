/*
 * Top-level scissors-mode goal, failed by its base when the player leaves the room. It registers
 * five basic goals under first-score selection, re-evaluated every frame. In order they are:
 * cutting head with no evaluators, then the sense-chainsaw saw battle, the grapple attack root,
 * engine stop, and the plain scissors battle, each gated by its own evaluators.
 */
namespace app.Em8000.Goal.Scissors
{
    using app.AI;
    using app.Em8000.Evaluator;


    public class Em8000Scissors : Em8000ScissorsBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            //--------------- 内部ゴール「Em8000ScissorsGrappleCuttingHead」 ---------------
            Em8000ScissorsGrappleCuttingHead scissorsCutting = new Em8000ScissorsGrappleCuttingHead();
            // This goal is added first and without evaluators, so it competes on its own
            // precondition alone.
            SubGoalUpdater.addBasicGoal(scissorsCutting);

            // --------------- 内部ゴール「Em8000ScissorsGrappleBattleOfSawBySenseChainsaw」 ---------------
            Em8000ScissorsGrappleBattleOfSawBySenseChainsaw scissorsBattleOfSawBySense = new Em8000ScissorsGrappleBattleOfSawBySenseChainsaw();
            // This goal runs only while the player equips an item from SawIDList and IsDead,
            // IsKneeDownAction and IsPlayerCuttedLeg all fail.
            scissorsBattleOfSawBySense.evaluation.addEvaluator(new IsPlayerEquip(SawIDList));
            scissorsBattleOfSawBySense.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            scissorsBattleOfSawBySense.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });
            scissorsBattleOfSawBySense.evaluation.addEvaluator(new IsPlayerCuttedLeg() { IsInverse = true });
            SubGoalUpdater.addBasicGoal(scissorsBattleOfSawBySense);

            //--------------- 内部ゴール「Em8000ScissorsGrappleAttackRoot」 ---------------
            Em8000ScissorsGrappleAttackRoot scissorsAttackRoot = new Em8000ScissorsGrappleAttackRoot();
            scissorsAttackRoot.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            // The attack root also needs a grapple to be possible and an attack hit on the player.
            scissorsAttackRoot.evaluation.addEvaluator(new IsGrappleAble());
            scissorsAttackRoot.evaluation.addEvaluator(new IsAttackHitedToPlayer());
            scissorsAttackRoot.evaluation.addEvaluator(new IsPlayerCuttedLeg() { IsInverse = true });
            SubGoalUpdater.addBasicGoal(scissorsAttackRoot);

            //--------------- 内部ゴール「Em8000ScissorsEngineStop」 ---------------
            Em8000ScissorsEngineStop scissorsStop = new Em8000ScissorsEngineStop();
            scissorsStop.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            scissorsStop.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });
            // Engine stop and the plain battle below use IsScissorsEngineStop with opposite
            // senses, so at most one of the two passes that evaluator on any frame.
            scissorsStop.evaluation.addEvaluator(new IsScissorsEngineStop());
            SubGoalUpdater.addBasicGoal(scissorsStop);

            //---------------- 内部ゴール「Em8000ScissorsBattle」 ---------------
            Em8000ScissorsBattle scissorsBattle = new Em8000ScissorsBattle();
            // Fallback battle goal, last in the order.
            scissorsBattle.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            scissorsBattle.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });
            scissorsBattle.evaluation.addEvaluator(new IsScissorsEngineStop() { IsInverse = true });
            scissorsBattle.evaluation.addEvaluator(new IsPlayerCuttedLeg() { IsInverse = true });
            SubGoalUpdater.addBasicGoal(scissorsBattle);
        }
    }
}
