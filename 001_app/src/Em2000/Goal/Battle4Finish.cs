using via;
using via.attribute;
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.Character;
using app.Character.Dog;
using app.Character.Enemy;
using app.Character.Em2000;
using app.Character.NPC;
using app.Character.Enemy.Parameter;
using app.Character.Em2000.PuppetAttachment;
using app.Action;
using app.Evaluator;
using app.GOAP;
using app.GOAP.Search;
using app.GOAP.Search.StateGraph;
using app.VariableParameter;
using app.Message;
using app.Sensor;
using app.Sensor.Defined;
using app.Navigation;
using app.Solver;
using app.Debug;
using app.Threading;
using app.UI.HUD;
using app.UI.World;
using app.Collision;
using app.Weapon;
using app.Em2000;
using app.Em2000.Action;
using app.Em2000.Evaluator;

namespace app.Em2000.Goal
{
    /// <summary>
    /// Finish grapple. It replaces the base precondition entirely, so only damage or death can
    /// block it.
    /// </summary>
    public class Battle4Finish : Battle4GrappleBase {
        public override bool precondition() {
            // Being hit or dead is the only thing that stops it. The command-action permission
            // used by other grapples is not checked.
            if (MyStatus.IsDamage || MyStatus.IsDead) {
                return false;
            }
            return true;
        }
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4Finish; } }

        /// <summary>
        /// Always returns false, so this goal never finishes by itself and stays active until
        /// something else replaces it.
        /// </summary>
        protected override bool processOwn() {
            return false;
        }
    } // class
} // namespace
