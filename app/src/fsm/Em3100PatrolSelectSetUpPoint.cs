/*
 * Picks one patrol set-up point by setting at most one of the configured FSM bool variables true.
 * Candidates are points outside the camera view that are farther from the player in XZ than their
 * own Distance, and one of them is chosen at random. When there are none, the point farthest from
 * the player is chosen instead. The action ends within start in every path.
 */
using via.attribute;
using via.behaviortree;
using via.fsm;
using ContentArg = via.fsm.ContentArg;
using via.userdata;
using via;
using System.Collections.Generic;

namespace app.fsm
{

    public class Em3100PatrolSelectSetUpPoint : Em3100FsmActionBase
    {

        #region internal param
        /// <summary>
        /// One selectable point: its object reference, the XZ distance from the player it must
        /// exceed, and the FSM bool variable that marks it as chosen.
        /// </summary>
        public class Em3100PatrolSelectPointParameter
        {
            [DataMemberAttribute]
            internal GameObjectRef ObjRefPoint;

            [DataMemberAttribute]
            internal float Distance;

            [DataMemberAttribute]
            internal string VariableName = "";
        }
        #endregion

        #region field
        [DataMemberAttribute]
        private Em3100PatrolSelectPointParameter[] SelectPoint = new Em3100PatrolSelectPointParameter[0];

        [DataMemberAttribute]
        GameObjectRef ObjRefPlayer;

        GameObject ObjPlayer;
        #endregion


        #region public method
        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);
            if (this.SelectPoint.Length == 0)
            {
                debug.errorLine("SelectPoint is not Set !!");
                arg.notifyActionEnd();
                return;
            }

            // Both singletons are needed; without them, no variable is touched and the action
            // simply ends.
            if (SingletonBehavior<ObjectManager>.Instance == null || SingletonBehavior<CameraManager>.Instance == null)
            {
                debug.errorLine("Em3100PatrolSelectSetUpPoint start で使うシングルトンのインスタンスが無かったため強制終了");
                arg.notifyActionEnd();
                return;
            }

            this.ObjPlayer = ObjRefPlayer.Target;
            if (this.ObjPlayer == null)
            {
                // Falls back to ObjectManager's player when the reference is empty.
                this.ObjPlayer = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            }


            // 条件を満たすSetUpPointを選別
            var ownerFsm = arg.OwnerComponent as Fsm;
            var varList = new List<Variable>();

            foreach (var param in this.SelectPoint)
            {
                var var = ownerFsm.findUserVariable().findVariable(param.VariableName);

                if (var == null) continue;

                // Reset before the target and camera checks, so every existing variable starts
                // false even when its point is skipped.
                var.Bool = false;

                var pointObj = param.ObjRefPoint.Target;

                // オブジェクトデータのRefが無い場合
                if (pointObj == null)
                    continue;


                // カメラ内の時は選択しない
                bool isInCamera =
                    SingletonBehavior<CameraManager>.Instance != null ?
                    SingletonBehavior<CameraManager>.Instance.isInCameraView
                    (pointObj.Transform.Position, 2.0f) : false;

                // A point in view is never a candidate here, however far away it is.
                if (isInCamera)
                    continue;

                float sqrDistance = MathEx.distanceXZSq(pointObj.Transform.Position, ObjPlayer.Transform.Position);

                // Compares squared values to avoid a square root. Example: Distance 10 gives 100,
                // so a point at a squared distance of 144 (12 units) qualifies and one at 81 (9
                // units) does not.
                if (param.Distance * param.Distance < sqrDistance)
                {
                    varList.Add(var);
                }


            }

            // 有効な(条件を満たすエラーが出ていない)Pointが一つも無い時の処理
            if (varList.Count == 0)
            {
                debug.errorLine("Enable Point is Empty !! : Select Farthest Point");

                // 一旦一番遠いPointを選択するように
                float maxD = -1.0f;
                string maxDName = "";
                foreach (var param in this.SelectPoint)
                {
                    if (param.ObjRefPoint.Target == null)
                        continue;

                    float D = MathEx.distanceXZSq(param.ObjRefPoint.Target.Transform.Position, ObjPlayer.Transform.Position);
                    // Because maxD starts at -1 and ties replace the stored point, the first point
                    // with a target always takes the lead, and among equally far points the last
                    // one wins.
                    if (maxD <= D)
                    {
                        maxD = D;
                        maxDName = param.VariableName;
                    }
                }

                // This fallback ignores both the camera check and the Distance threshold, so the
                // chosen point may be in view.
                var maxVar = ownerFsm.findUserVariable().findVariable(maxDName);
                if (maxVar != null)
                    maxVar.Bool = true;
            }
            else
            {
                // ランダムにSet
                uint selectIndex = 0;
                // The modulo maps the random 32-bit value onto 0..Count-1; for example, 3
                // candidates and a value of 7 pick index 1.
                selectIndex = random.genU32() % (uint)varList.Count;
                varList[(int)selectIndex].Bool = true;
            }

            arg.notifyActionEnd();
        }
        #endregion

    }

}
