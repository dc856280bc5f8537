/*
 * Turns hits on the corpsebag into chain impulses instead of HP loss: calcDamage returns zero and
 * isEnableDie is false. doStart sorts the reaction list by threshold, highest first, and caches
 * the top threshold and the squared maximum XZ distance. doDamage weakens each hit by the
 * attacker's horizontal distance, picks a reaction, and pushes the chain with a strength scaled
 * against the top threshold. Held wind processes are terminated under ChainHelper's lock on
 * destroy.
 */
using app.Chain;
using app.Collision;
using app.Em3000;
using app.Em8000.Wind;
using System.Collections.Generic;
using via;
using via.motion;


namespace app.Em8000
{
    public class Em8000CorpsebagDamageParameter : via.UserData
    {
        [via.attribute.DataMember]
        internal float MaxDistanceXZ = 10;

        [via.attribute.DataMember]
        internal ImpulseForceParameter ImpullseParameter = new ImpulseForceParameter();

        [via.attribute.DataMember]
        internal List<DamageReaction> DamageReaction = new List<DamageReaction>();
    }
    internal class DamageReaction
    {
        [via.attribute.DataMember]
        internal ReactionType ReactinType;

        [via.attribute.DataMember]
        internal float DamageThreashould;
    }
    public class Em8000CorpsebagDamageController : DamageController
    {
        private Em8000Corpsebag MyCorpsebag;
        private via.motion.Chain MyChain;
        private List<DamageReaction> DamageReaction;

        private ChainHelper MyChainHelper;  
        private float MyMaxDamageThreashould;
        /// <summary>
        /// Kept squared so it can be compared directly with distanceXZSq.
        /// </summary>
        private float MyMaxDistanceXZSq;

        private ChainHelper.WindActivationProcess WeakWindProcess;
        private ChainHelper.WindActivationProcess StrongWindProcess;  

        public override bool isEnableDie => false;

        [via.attribute.DataMember]
        private Em8000CorpsebagDamageParameter DamageParameter;


        protected override void doAwake()
        {
            base.doAwake();    
            MyCorpsebag = GameObject.getComponent<Em8000Corpsebag>();
            MyChain = GameObject.getComponent<via.motion.Chain>();
            MyChainHelper = GameObject.getComponent<ChainHelper>();
        }
        protected override void doStart()
        {
            base.doStart();
            DamageReaction = DamageParameter.DamageReaction;
            // Sorts by threshold in descending order with null entries placed last, so the first
            // match in getReactionType is the highest threshold reached.
            DamageReaction.Sort((x, y) => x != null ? (y != null ? y.DamageThreashould.CompareTo(x.DamageThreashould) : -1) : 1);
            //ダメージとしきい値は一番高い物の値を使う
            MyMaxDamageThreashould = DamageReaction[0].DamageThreashould;
            MyMaxDistanceXZSq = DamageParameter.MaxDistanceXZ  * DamageParameter.MaxDistanceXZ;
        }
        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            if(null != MyChainHelper) {
                // Terminated while holding ChainHelper's wind lock.
                lock(MyChainHelper.LockWindActivationProcess) {
                    if(null != WeakWindProcess) WeakWindProcess.terminate();
                    if(null != StrongWindProcess) StrongWindProcess.terminate();   
                }
            }
            WeakWindProcess = null;
            StrongWindProcess = null;
        }
        protected override void doDamage(DamageRecord record)
        {
            base.doDamage(record);
            var info = record.DamageInfo;
            var distance = MathEx.distanceXZSq(info.attackOwner.Transform.Position, GameObject.Transform.Position);
            if(MyMaxDistanceXZSq < distance) distance = MyMaxDistanceXZSq;
            // The falloff is linear in squared distance. With a maximum of 10 (squared 100), an
            // attacker 5 away gives 25 and a ratio of 0.75. At or beyond the maximum the ratio is
            // 0 and the hit is dropped.
            var ratio = 1 - (distance / MyMaxDistanceXZSq);
            if (ratio == 0) return;

            var reaction = getReactionType(info, ratio);
            setImpulseForce(reaction, info, ratio);
        }

        protected override float calcDamage(HitController.DamageInfo info)
        {
            return 0.0f;
        }



        private ReactionType getReactionType(HitController.DamageInfo info, float distanceRatio) {
            // Example: with thresholds 50 and 20, a damage of 40 at ratio 0.75 scales to 30, so
            // the 20 entry is chosen.
            float damage = info.Damage *  distanceRatio;
            foreach (DamageReaction d in DamageReaction) {
                if(null != d && d.DamageThreashould <= damage) {
                    return d.ReactinType; 
                }
            }
            return ReactionType.None;
        }

        private void requestWindProcess(Em8000CorpsebagDamageController.WindType windType, via.vec3 direction)
         {
            // Rotation that turns the Z axis onto the hit direction, used to orient the wind.
            var quad = quaternion.makeRotationArc(vec3.AxisZ, direction);
            switch (windType) {
                case WindType.Weak:
                    WeakWindProcess = MyChainHelper.requestChainWind(
                        Em8000WindParameter.getChainWindParameter(WindTag.Corpsebag_Damage_Weak),
                        quad,
                        WindParameter.Priority.High);
                    break;

                case WindType.Strong:
                    StrongWindProcess = MyChainHelper.requestChainWind(
                        Em8000WindParameter.getChainWindParameter(WindTag.Corpsebag_Damage_Strong),
                        quad,
                        WindParameter.Priority.High);
                    break;
                    
                default:
                    via.debug.errorLine("[Em8000CorpsebagDamageController]UnknownType Input in Switch ( WindType)");
                    break;
            }
        }
        private void setImpulseForce(ReactionType reactionType, HitController.DamageInfo info, float distanceRatio)
        {
            if (null == MyChainHelper) {
                via.debug.errorLine("MyChainHelper is null!!");
                return;
            }
            //距離と被ダメージ量から強さを決定する
            float strengh = info.Damage * distanceRatio / MyMaxDamageThreashould;
            if (strengh > 1) strengh = 1;
            vec3 direction = info.Direction;
            // When the hit carries no direction, the push goes from the attacker toward this
            // object.
            if(direction == vec3.Zero) direction = MathEx.normalizeFast(GameObject.Transform.Position - info.attackOwner.Transform.Position);
            //通常連鎖への当たり判定
            MyChainHelper.setChainImpulseForce(DamageParameter.ImpullseParameter, info.Position, direction, strengh);
        }
        private enum WindType
        {
            Weak,
            Strong,
        }
    }
}
