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
    /// Stab grapple. It changes only the action number and keeps the base precondition, evaluation
    /// and handicap timer.
    /// </summary>
    public class Battle4StabGrapple : Battle4GrappleBase {
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4StabGrapple; } }

    } // class
} // namespace
