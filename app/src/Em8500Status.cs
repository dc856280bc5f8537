/*
 * Em8500's status. It reports battle mode while the object updates itself and Em8500Think has left
 * the None state. Two battle flags are forwarded from the think.
 */
using via.attribute;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;
namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8510/")]
    public class Em8500Status : EnemyStatus, IEm8500Status
    {
        Em8500Think MyThink;
        /// <summary>
        /// Dereferences MyThink, which doAwake assigns, so this is meant to be called after awake.
        /// </summary>
        public override bool isBattleMode()
        {
            if(GameObject.UpdateSelf && MyThink.currentState != Em8500Think.LastBossState.None)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null think gives false, so reading this before doAwake, or without an Em8500Think
        /// present, reports the battle as not ended.
        /// </summary>
        public bool isBattle2Ended
        {
            get
            {
                if(MyThink != null && MyThink.isBattle2Ended)
                {
                    return true;
                }

                return false;
            }
        }

        public bool isBattle3CanEscape
        {
            get
            {
                if(MyThink != null && MyThink.isBattle3CanEscape)
                {
                    return true;
                }

                return false;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            MyThink = GameObject.getComponent<Em8500Think>();
        }
    }
}
