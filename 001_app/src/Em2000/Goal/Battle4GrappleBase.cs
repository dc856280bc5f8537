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
    /// Shared base for the Battle4 grapples. Every subclass goes through the handicap timer when it
    /// ends.
    /// </summary>
    public class Battle4GrappleBase : GrappleBase {
        /// <summary>
        /// -1 is not a real action here; each concrete grapple overrides it with its own action
        /// number.
        /// </summary>
        protected override ActionNo ActionID { get { return (ActionNo)(-1); } }

        protected override void terminateOwn() {
            base.terminateOwn();

            // This is called after base.terminateOwn, so the handicap timer starts only once the
            // grapple has been torn down.
            setHandicapTimer();
        }

	} // class
} // namespace
