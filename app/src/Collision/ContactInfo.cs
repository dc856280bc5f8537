/*
 * Holds the data of one contact between an attack collider and a damage collider, and HitInfo
 * extends it with hit state, user data and the joints the two colliders hang on. Both classes are
 * reusable records: clear resets every field to a default, and copy overwrites this instance from
 * another, with each level calling the base first. AttackPosition and DamagePosition turn the
 * stored point, normal and distance into the two end points of the contact. getJointInfo fills the
 * joint fields from the colliders' joint names.
 */
namespace app.Collision
{
    public class ContactInfo
    {
        public via.vec3 Position { get; set; }

        // AttackからDamageへ向かう法線
        public via.vec3 Normal { get; set; }

        public float Distance { get; set; }

        public via.physics.Collidable AttackCollidable { get; set; }

        public via.physics.Collidable DamageCollidable { get; set; }
        
        public via.GameObject AttackGameObject { get; set; }
        
        public via.GameObject DamageGameObject { get; set; }

        public HitController AttackHit { get; set; }

        public HitController DamageHit { get; set; }

        public ContactBaseUserData.PriorityLevel ExtraAttackPriority { get; set; }

        public ContactBaseUserData.PriorityLevel ExtraDamagePriority { get; set; }

        /// <summary>
        /// Resets to a neutral state: zero position and distance, AxisY as the normal, no
        /// references, and SystemDefault for both extra priorities.
        /// </summary>
        public virtual void clear()
        {
            this.Position = via.vec3.Zero;
            this.Normal = via.vec3.AxisY;
            this.Distance = 0.0f;
            this.AttackCollidable = null;
            this.DamageCollidable = null;
            this.AttackGameObject = null;
            this.DamageGameObject = null;
            this.AttackHit = null;
            this.DamageHit = null;
            this.ExtraAttackPriority = ContactBaseUserData.PriorityLevel.SystemDefault;
            this.ExtraDamagePriority = ContactBaseUserData.PriorityLevel.SystemDefault;
        }

        /// <summary>
        /// Assigns each property from src; HitInfo reaches this through base.copy before copying
        /// its own fields.
        /// </summary>
        public virtual void copy(ContactInfo src)
        {
            this.Position = src.Position;
            this.Normal = src.Normal;
            this.Distance = src.Distance;
            this.AttackCollidable = src.AttackCollidable;
            this.DamageCollidable = src.DamageCollidable;
            this.AttackGameObject = src.AttackGameObject;
            this.DamageGameObject = src.DamageGameObject;
            this.AttackHit = src.AttackHit;
            this.DamageHit = src.DamageHit;
            this.ExtraAttackPriority = src.ExtraAttackPriority;
            this.ExtraDamagePriority = src.ExtraDamagePriority;
        }

        /// <summary>
        /// Steps back from Position against the attack-to-damage normal by Distance. For Position
        /// (0,0,1), Normal (0,0,1) and Distance 0.5 this gives (0,0,0.5), while DamagePosition is
        /// Position itself.
        /// </summary>
        public via.vec3 AttackPosition 
        { 
            get 
            {
                return this.Position - this.Normal * this.Distance;
            }
        }
        public via.vec3 DamagePosition
        { 
            get 
            {
                return this.Position;
            }
        }
    }

    public class HitInfo : ContactInfo
    {
        public bool IsActive { get; set; }

        public via.vec3 Direction { get; set; }

        public AttackUserData AttackUserData { get; set; }

        public DamageUserData DamageUserData { get; set; }

        // 「Attack」に設定されてる.uvarからジョイント取得
        public via.Joint AttackJointA { get; set; }
        public via.Joint AttackJointB { get; set; }
        // ジョイントから見たローカルなオフセット位置
        public via.vec3 AttackOffsetA { get; set; }
        public via.vec3 AttackOffsetB { get; set; }

        // 「Damage」に設定されてる.uvarからジョイント取得
        public via.Joint DamageJointA { get; set; }
        public via.Joint DamageJointB { get; set; }
        // ジョイントから見たローカルなオフセット位置
        public via.vec3 DamageOffsetA { get; set; }
        public via.vec3 DamageOffsetB { get; set; }

        public float LineRatio { get; set; }
        public float DistanceSq { get; set; }

        /// <summary>
        /// Clears the base fields first, then sets Direction to AxisZ and nulls or zeroes every
        /// hit-specific field, including the joint offsets.
        /// </summary>
        public override void clear()
        {
            base.clear();
            this.IsActive = false;
            this.Direction = via.vec3.AxisZ;
            this.AttackUserData = null;
            this.DamageUserData = null;
            this.AttackJointA = null;
            this.AttackJointB = null;
            this.AttackOffsetA = via.vec3.Zero;
            this.AttackOffsetB = via.vec3.Zero;
            this.DamageJointA = null;
            this.DamageJointB = null;
            this.DamageOffsetA = via.vec3.Zero;
            this.DamageOffsetB = via.vec3.Zero;
            this.LineRatio = 0.0f;
            this.DistanceSq = 0.0f;
        }

        /// <summary>
        /// This overload takes a HitInfo, so it does not override ContactInfo.copy. A call whose
        /// argument is typed as ContactInfo resolves to the base method and copies only the base
        /// fields.
        /// </summary>
        public virtual void copy(HitInfo src)
        {
            base.copy(src);
            this.IsActive = src.IsActive;
            this.Direction = src.Direction;
            this.AttackUserData = src.AttackUserData;
            this.DamageUserData = src.DamageUserData;
            this.AttackJointA = src.AttackJointA;
            this.AttackJointB = src.AttackJointB;
            this.AttackOffsetA = src.AttackOffsetA;
            this.AttackOffsetB = src.AttackOffsetB;
            this.DamageJointA = src.DamageJointA;
            this.DamageJointB = src.DamageJointB;
            this.DamageOffsetA = src.DamageOffsetA;
            this.DamageOffsetB = src.DamageOffsetB;
            this.LineRatio = src.LineRatio;
            this.DistanceSq = src.DistanceSq;
        }

        /// <summary>
        /// Requires AttackCollidable, DamageCollidable, AttackGameObject and DamageGameObject to be
        /// set, because each collidable is cast with as to via.physics.Collider and its JointNameA
        /// and JointNameB are read directly. A non-empty name is looked up on the matching game
        /// object's Transform, and an empty name stores null. The offset fields are not touched
        /// here.
        /// </summary>
        public void getJointInfo()
        {
            // DamageにマウントされてるCollider
            if ((this.DamageCollidable as via.physics.Collider).JointNameA != "")
            {
                this.DamageJointA = this.DamageGameObject.Transform.getJointByName((this.DamageCollidable as via.physics.Collider).JointNameA);
            }
            else
            {
                this.DamageJointA = null;
            }
            if ((this.DamageCollidable as via.physics.Collider).JointNameB != "")
            {
                this.DamageJointB = this.DamageGameObject.Transform.getJointByName((this.DamageCollidable as via.physics.Collider).JointNameB);
            }
            else
            {
                this.DamageJointB = null;
            }

            // AttackにマウントされてるCollider
            if ((this.AttackCollidable as via.physics.Collider).JointNameA != "")
            {
                this.AttackJointA = this.AttackGameObject.Transform.getJointByName((this.AttackCollidable as via.physics.Collider).JointNameA);
            }
            else
            {
                this.AttackJointA = null;
            }
            if ((this.AttackCollidable as via.physics.Collider).JointNameB != "")
            {
                this.AttackJointB = this.AttackGameObject.Transform.getJointByName((this.AttackCollidable as via.physics.Collider).JointNameB);
            }
            else
            {
                this.AttackJointB = null;
            }
        }
    }
}
