/*
 * Em0000's damage action, ID 7. A request builds a motion FSM state name from the action code's
 * Type and requests it under the single Damage tag with a turn speed of 20. registerProcess adds
 * only that tag and installs empty enter, run and exit handlers.
 */
using via;
using via.motion;

namespace app {

namespace Em0000.Action {

    //========================================================================================================
    /// <summary>
    /// ダメージ系Actionベース
    /// </summary>
    public class Damage : Base
    {
        public class Tag {
            public static readonly uint Damage = MotionDelegate.makeHash("Damage");
        }

        /// <summary>
        /// Member order fixes the values 0 to 4 that actionCode.Type is named from.
        /// </summary>
        public enum Type
        {
            High,
            Mid,
            Low,
            Rear,
            Bottom,
        }
        public override int ID { get { return 7; } }
        /// <summary>
        /// Tells callers which enum gives this action's Type values.
        /// </summary>
        public override System.Type actionType { get { return typeof(Type); } }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void setup( GameObject owner, CommandActionController actionController )
        {
            base.setup( owner, actionController );
        }

        /// <summary>
        /// アクション要求
        /// </summary>
        public override bool request( ActionCode actionCode )
        {
            const float rotationSpeed = 20.0f;

            // For example, Type 2 gives "Damage_Low"; a Type outside 0 to 4 makes GetName return
            // null, leaving just "Damage_".
            string    typeName = "Damage_"+System.Enum.GetName( typeof(Type), actionCode.Type );
            // このActionは、Damageから派生するActionは全部Tag.Dagameを使う
            return requestMotionFsmState( typeName, Tag.Damage, rotationSpeed, true );
        }

        /// <summary>
        /// アクション登録
        /// </summary>
        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            // このActionは、Damageから派生するActionは全部Tag.Dagameを使う
            param.Hashes.Add( Tag.Damage );

            param.Enter = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Run = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Exit = ( MotionDelegate.HandlerArg arg ) => {
            };
        }

    }

} // Em0000.Action

} //app
