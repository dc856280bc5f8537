/*
 * Plays impact effects where this weapon touches another weapon or a bullet, and keeps repeating
 * ones alive while the contact lasts. A request, usually made on both sides at once, checks that a
 * configured element targets this weapon and the opponent, then claims one of eight Player slots
 * and stores the hit, refined onto the collision shapes. On the next update the slot starts up to
 * four matching elements. Slots with repeating elements stay busy and re-fire on their timers
 * until DamageManager reports the contact gone. A setup step that runs one update late finds the
 * attack and damage request sets and keeps the attack set's attribute in step before wall-hit
 * checks.
 */
using System;
using System.Collections.Generic;
using via;
using via.effect;
using via.physics;
using via.render;
using app.Collision;
namespace app
{
    [via.attribute.BrowsableAttribute(false)]
    public class EPVExpertWeaponLanding : EPVExpert<EPVExpertWeaponLandingData>
    {
        /// <summary>
        /// Name hashes compared against each request set's user data to find the indices stored in
        /// AttackID and DamageID; if several sets share a name, the last one scanned wins.
        /// </summary>
        private static readonly uint AttackNameHash = via.str.makeHash("AttackToWeapon");
        private static readonly uint DamageNameHash = via.str.makeHash("DamageFromWeapon");

        /// <summary>
        /// One collision slot: the opponent, the hit geometry and the effect tracks started for it.
        /// isUsed marks the slot as taken from trySet until clear; isRequested marks that start has
        /// not run yet.
        /// </summary>
        private class Player
        {
            /// <summary>
            /// Pairs one playing element with the timer that decides when a repeating element fires
            /// again.
            /// </summary>
            private class PlayTrack
            {
                public EPVExpertWeaponLandingData.WeaponLandingElement PlayData;
                public TinyTimer RepeatTimer = new TinyTimer();
            }

            /// <summary>
            /// At most four elements play per collision; further matches are logged and skipped in
            /// start.
            /// </summary>
            private PlayTrack[] Tracks = new PlayTrack[4];
            public bool isUsed { get; private set; }
            public bool isRequested { get; private set; }
            private via.GameObject Owner;
            private app.EPVExpertWeaponLanding OwnerExpert;
            private via.vec3 DamagePosition;
            private via.vec3 Normal;
            private via.vec3 Direction;
            private via.GameObject AttackGameObject;
            private via.GameObject DamageGameObject;
            private app.Collision.AttackUserData AttackUserData;
            public app.Collision.AttackUserData attackUserData { get { return AttackUserData; } }
            private via.GameObject OpponentGameObj;
            public WeaponID opponentID { get; private set; }
            public via.GameObject opponentGameObj { get { return OpponentGameObj; } }
            /// <summary>
            /// Last nonzero swing direction seen by playEffect; clear does not reset it, so a later
            /// collision with no direction can reuse it.
            /// </summary>
            private via.vec3 OldDirection;
            private app.Collision.CollisionSystem.HitResult TempHitResult = new app.Collision.CollisionSystem.HitResult();

            public Player(via.GameObject owner, app.EPVExpertWeaponLanding ownerExpert)
            {
                this.Owner = owner;
                this.OwnerExpert = ownerExpert;
                for (int i = 0; i < this.Tracks.Length; i++)
                {
                    this.Tracks[i] = new PlayTrack();
                }
            }

            /// <summary>
            /// True only while the slot is taken and its stored opponent is the same object;
            /// requests use this to avoid starting a second effect for a pair that is already
            /// playing.
            /// </summary>
            public bool isPlayingWith(via.GameObject opponent)
            {
                if (!this.isUsed) return false;
                return this.OpponentGameObj == opponent;
            }

            /// <summary>
            /// Claims the slot if it is free: copies the hit, then lets calcPreciseHitInfo
            /// overwrite the copied position and normal. Returns false without touching anything
            /// when taken, so callers walk the slots and stop at the first true.
            /// </summary>
            public bool trySet(app.Collision.HitInfo info, via.GameObject opponentObj, WeaponID id)
            {
                if (this.isUsed) return false;
                this.clear();
                this.isUsed = true;
                this.isRequested = true;

                this.DamagePosition = info.DamagePosition;
                this.Normal = info.Normal;
                this.Direction = info.Direction;
                this.AttackGameObject = info.AttackGameObject;
                this.DamageGameObject = info.DamageGameObject;
                this.AttackUserData = info.AttackUserData;
                this.OpponentGameObj = opponentObj;
                this.opponentID = id;
                
                this.calcPreciseHitInfo(info, ref this.DamagePosition, ref this.Normal);
                return true;
            }

            /// <summary>
            /// Plays each given element once on its own track, in order. If none of them repeat,
            /// the slot is freed at once; otherwise it stays taken so update keeps checking
            /// contact. With an empty sequence nothing plays and the final clear resets
            /// isRequested.
            /// </summary>
            public void start(IEnumerable<EPVExpertWeaponLandingData.WeaponLandingElement> elements)
            {
                int index = 0;
                bool hasRepeat = false;
                foreach (EPVExpertWeaponLandingData.WeaponLandingElement e in elements)
                {
                    if (this.Tracks.Length <= index)
                    {
                        via.debug.errorLine("同一武器での武器衝突エフェクト当時発生制限をオーバーしました : " + (index + 1));
                    }
                    else
                    {
                        PlayTrack track = this.Tracks[index];
                        track.PlayData = e;
                        // Cleared per played element, and clear also resets it, so start runs only
                        // once per request.
                        this.isRequested = false;
                        this.playEffect(track);
                        hasRepeat = hasRepeat || track.PlayData.isRepeat;
                    }
                    index++;
                }
                if (!hasRepeat) this.clear();
            }

            /// <summary>
            /// Runs every frame for a started slot: while DamageManager still reports contact
            /// between the stored damage and attack objects, repeating tracks re-fire on their
            /// timers; once contact ends, the slot is freed.
            /// </summary>
            public void update()
            {
                if (!this.isUsed) return;
                bool hit = SingletonBehavior<app.Collision.DamageManager>.Instance.IsExistContact(this.DamageGameObject, this.AttackGameObject, this.AttackUserData);
                if (!hit)
                {
                    this.updatePlayElements(false);
                    this.clear();
                    return;
                }
                this.updatePlayElements(true);
            }

            /// <summary>
            /// Drops the references and track data so the slot can be reused; DamagePosition,
            /// Normal, Direction and OldDirection are kept.
            /// </summary>
            public void clear()
            {
                this.isUsed = false;
                this.isRequested = false;
                this.AttackGameObject = null;
                this.DamageGameObject = null;
                this.AttackUserData = null;
                this.OpponentGameObj = null;
                foreach (PlayTrack track in this.Tracks)
                {
                    track.PlayData = null;
                }
            }

            /// <summary>
            /// Moves the hit point and normal onto the damage shape. A segment through the attack
            /// shape along the swing is tried first; if it finds no contact, or the attack shape is
            /// neither sphere nor capsule, a segment reaching one unit either side of the reported
            /// damage position along the same direction is used. Only the c1 contact is taken. If
            /// the damage shape is neither sphere nor capsule, or neither segment meets it, pos and
            /// normal keep the values copied from the hit.
            /// </summary>
            private void calcPreciseHitInfo(HitInfo info, ref vec3 pos, ref vec3 normal)
            {
                var at = info.AttackCollidable.TransformedShape;
                var da = info.DamageCollidable.TransformedShape;
                vec3 dir = MathEx.normalize(this.Direction);
                LineSegment? xLine = null;
                switch (at.ShapeType)
                {
                    case ShapeType.SPHERE:
                        {
                            SphereShape s = at as SphereShape;
                            // Diameter of the sphere along the swing; e.g. centre (0,0,0), radius
                            // 0.5 and direction +X give a segment from (-0.5,0,0) to (0.5,0,0).
                            xLine = new LineSegment { p0 = s.Center - dir * s.Radius, p1 = s.Center + dir * s.Radius };
                        }
                        break;
                    case ShapeType.CAPSULE:
                        {
                            CapsuleShape c = at as CapsuleShape;
                            LineSegment l = new LineSegment();
                            l.p0 = c.PosA;
                            l.p1 = c.PosB;
                            // Orders the capsule axis so it runs with the swing direction, putting
                            // p0 at the end opposite to the swing.
                            if (vector.dot(l.p1 - l.p0, this.Direction) < 0) 
                            {
                                l.p0 = c.PosB;
                                l.p1 = c.PosA;
                            }
                            xLine = l;
                        }
                        break;
                    default:
                        break;
                }
                LineSegment dl = new LineSegment();
                dl.p0 = info.DamagePosition - dir;
                dl.p1 = info.DamagePosition + dir;
                float d = 0;
                collision.Contact c0 = new collision.Contact();
                collision.Contact c1 = new collision.Contact();
                switch (da.ShapeType)
                {
                    case ShapeType.SPHERE:
                        {
                            SphereShape s = da as SphereShape;
                            Sphere ss = new Sphere(s.Center, s.Radius);
                            if (xLine != null && collision.find(xLine.Value, ss, ref d, ref c0, ref c1))
                            {
                                pos = c1.pos;
                                normal = c1.normal;
                            }
                            else if (collision.find(dl, ss, ref d, ref c0, ref c1))
                            {
                                pos = c1.pos;
                                normal = c1.normal;
                            }
                        }
                        break;
                    case ShapeType.CAPSULE:
                        {
                            CapsuleShape c = da as CapsuleShape;
                            Capsule cc = new Capsule(c.PosA, c.PosB, c.Radius);
                            if (xLine != null && collision.find(xLine.Value, cc, ref d, ref c0, ref c1))
                            {
                                pos = c1.pos;
                                normal = c1.normal;
                            }
                            else if (collision.find(dl, cc, ref d, ref c0, ref c1))
                            {
                                pos = c1.pos;
                                normal = c1.normal;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Only repeating tracks act, and only while contact holds; each re-fires when its
            /// timer reports it has elapsed, and playEffect then re-arms the timer.
            /// </summary>
            private void updatePlayElements(bool isHit)
            {
                foreach (PlayTrack track in this.Tracks)
                {
                    if (null == track.PlayData) continue;
                    if (isHit && track.PlayData.isRepeat)
                    {
                        if (track.RepeatTimer.checkUpdate())
                        {
                            this.playEffect(track);
                        }
                    }
                }
            }

            /// <summary>
            /// Spawns one element at the stored hit point, attached to the damaged object, oriented
            /// from the swing direction and the hit normal.
            /// </summary>
            private void playEffect(PlayTrack track)
            {
                vec3 dir = vec3.Zero;
                // Fallback chain for the direction: current swing, then last stored swing, then
                // world up; a squared length within 0.0001 of zero counts as no direction.
                if (!MathEx.approximate(MathEx.lengthSq(this.Direction), 0.0f, 0.0001F))
                {
                    //反射武器でもない限り攻撃方向でエフェクト方向を決める
                    dir = MathEx.normalize(this.Direction);
                    this.OldDirection = dir;
                }
                else if (!MathEx.approximate(MathEx.lengthSq(this.OldDirection), 0.0f, 0.0001F))
                {
                    //振り終わりの方向を使用
                    dir = this.OldDirection;
                }
                else
                {
                    dir = vec3.AxisY;
                }

                Quaternion rot = Quaternion.Identity;
                vec3 normal = MathEx.normalize(this.Normal);
                float normalCos = vector.dot(dir, normal);
                // A direction parallel to the normal cannot fix the second axis of a frame, so
                // another axis is substituted.
                if (MathEx.approximate(math.abs(normalCos), 1.0f, 0.0001f))
                {
                    //法線と方向が平行なら直行しない方をセット
                    if (dir != vec3.AxisY)
                    {
                        dir = vec3.AxisY;
                    }
                    else
                    {
                        dir = -this.DamageGameObject.Transform.AxisZ;
                    }
                }

                // Random spins the direction about the normal by an angle in [0, 2π) before
                // building the frame; AttackDirection and SawRotation build the same frame from
                // the direction and normal; any other value keeps the identity rotation.
                switch (track.PlayData.zDirection)
                {
                    case EPVExpertWeaponLandingData.ZDirectionType.Random:
                            {
                                vec3 v = dir;
                                float ang = via.random.genF32() * (2.0f * math.PI);
                                Quaternion q = via.quaternion.makeRotationAxis(normal, ang);
                                v = MathEx.multiplyNormal(q, v);
                                mat4 m = MathEx.makeMatrixYZ(normal, v);
                                rot = quaternion.makeRotationMatrix(m);
                            }
                        break;
                    case EPVExpertWeaponLandingData.ZDirectionType.AttackDirection:
                        {
                            mat4 m = MathEx.makeMatrixZY(dir, normal);
                            rot = quaternion.makeRotationMatrix(m);
                        }
                        break;
                    case EPVExpertWeaponLandingData.ZDirectionType.SawRotation:
                        {
                            mat4 m = MathEx.makeMatrixZY(dir, normal);
                            rot = quaternion.makeRotationMatrix(m);
                        }
                        break;
                    default:
                        break;
                }
                // The effect is attached to the damaged object, so the position is converted into
                // that object's local space and the rotation is combined with the inverse of the
                // object's rotation.
                vec3 localPos = this.DamagePosition;
                GameObject localObj = this.DamageGameObject;
                localPos = MathEx.multiply(MathEx.inverse(localObj.Transform.WorldMatrix), localPos);
                rot *= MathEx.inverse(localObj.Transform.Rotation);

                ProviderData data = track.PlayData;
                CreatedEffectContainer container = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(this.Owner, data, localPos, rot, localObj);
                // Hands the container to the owning expert through addCreatedEffectsForDestroy.
                this.OwnerExpert.addCreatedEffectsForDestroy(container);
                if (track.PlayData.isRepeat)
                {
                    // The next repeat fires after a random frame count within the element's range;
                    // e.g. a range of 5 to 10 gives any value between them. The timer is re-armed
                    // on every play.
                    float f = Util.getRandF(track.PlayData.repeatIntervalFrame.getMin(), track.PlayData.repeatIntervalFrame.getMax());
                    track.RepeatTimer.setFromFrame(f, false);
                }
            }

            /// <summary>
            /// Line–plane intersection: the result is linePoint + lineVec·(n·planePoint −
            /// n·linePoint)/(n·lineVec). For the line (0,0,0)+t(0,0,1) and the plane through
            /// (0,0,5) with normal (0,0,1), diff is 5 and denom is 1, giving (0,0,5). Returns false
            /// and leaves outVec unchanged when n·lineVec is within 0.0001 of zero; lineVec need
            /// not be unit length.
            /// </summary>
            private bool calcIntersect(vec3 linePoint, vec3 lineVec, vec3 planePoint, vec3 planeNormal, ref vec3 outVec)
            {
                float planeDist = planeNormal.x * planePoint.x + planeNormal.y * planePoint.y + planeNormal.z * planePoint.z;
                float lineDist = planeNormal.x * linePoint.x + planeNormal.y * linePoint.y + planeNormal.z * linePoint.z;
                float denom = planeNormal.x * lineVec.x + planeNormal.y * lineVec.y + planeNormal.z * lineVec.z;
                float diff = planeDist - lineDist;
                if (MathEx.approximate(denom, 0.0f, 0.0001f))
                {
                    //線分と平面が平行
                    return false;
                }
                outVec = new vec3(lineVec.x * diff / denom + linePoint.x, lineVec.y * diff / denom + linePoint.y, lineVec.z * diff / denom + linePoint.z);
                return true;
            }
        }

        /// <summary>
        /// Mutual request between two weapon landing components. It is refused when either side
        /// already plays with the other, so a collision reported from both sides starts effects
        /// only once per pair; otherwise both sides request, each against the other's weapon ID.
        /// </summary>
        public void request(app.Collision.HitInfo hitInfo, EPVExpertWeaponLanding other)
        {
            if (other == null) return;
            foreach (Player player in other.Players)
            {
                if (player.isPlayingWith(this.GameObject))
                {
                    //相手が既にエフェクトを再生中
                    return;
                }
            }

            foreach (Player player in this.Players)
            {
                if (player.isPlayingWith(other.GameObject))
                {
                    //相手が既にエフェクトを再生中
                    return;
                }
            }

            this.requestInternal(hitInfo, other);
            other.requestInternal(hitInfo, this);
        }

        /// <summary>
        /// One-sided request against an arbitrary object such as a bullet; only this component's
        /// slots are checked and filled.
        /// </summary>
        public void request(app.Collision.HitInfo hitInfo, via.GameObject other)
        {
            if (other == null) return;
            this.requestInternal(hitInfo, other);
        }

        /// <summary>
        /// Up to eight collisions can be tracked at once; a ninth concurrent request is logged and
        /// dropped.
        /// </summary>
        private Player[] Players = new Player[8];
        private Weapon OwnerWeapon;
        private via.physics.RequestSetCollider RequestSetCollider;
        /// <summary>
        /// Indices of the request sets whose names hash to AttackNameHash and DamageNameHash; null
        /// until doStartNext finds them.
        /// </summary>
        private uint? AttackID;
        private uint? DamageID;
        /// <summary>
        /// IsStarted turns true at the end of the first update, so doStartNext runs on the second
        /// update; IsStartedNext keeps it from running again.
        /// </summary>
        private bool IsStarted;
        private bool IsStartedNext;

        /// <summary>
        /// Creates the slots and caches the owner's weapon and request set collider. Later requests
        /// read OwnerWeapon without a null check, so the owner must carry a Weapon for requests to
        /// work.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            for (int i = 0; i < this.Players.Length; i++)
            {
                this.Players[i] = new Player(owner, this);
            }
            this.OwnerWeapon = owner.getComponent<Weapon>();
            this.RequestSetCollider = owner.getComponent<via.physics.RequestSetCollider>();
        }

        /// <summary>
        /// Finds the attack and damage request set indices by name hash. If an attack set exists,
        /// it hooks requestAttackID into the HitController so that it runs before wall hits are
        /// checked.
        /// </summary>
        private void doStartNext()
        {
            if (null != this.RequestSetCollider)
            {
                uint requestSetCount = this.RequestSetCollider.NumRequestSets;
                for (uint i = 0; i < requestSetCount; i++)
                {
                    via.physics.RequestSetColliderUserData set = this.RequestSetCollider.getRequestSetUserData(i);
                    if (null != set)
                    {
                        if (set.NameHash == AttackNameHash)
                        {
                            this.AttackID = i;
                        }
                        else if (set.NameHash == DamageNameHash)
                        {
                            this.DamageID = i;
                        }
                    }
                }
                if (this.AttackID != null)
                {
                    HitController controller = owner.getComponent<HitController>();
                    if (null != controller)
                    {
                        controller.BeforeCheckHitWallHandler += this.requestAttackID;
                    }
                }
            }
        }

        /// <summary>
        /// Order per frame: deferred setup, then the damage set registration, then each slot either
        /// starts (if newly requested) or advances; a slot started this frame is not also updated.
        /// </summary>
        public override void update()
        {
            base.update();
            if (this.IsStarted && !this.IsStartedNext)
            {
                //doStart時はまだフラグが設定されていないので、NextFrameでコンポーネント取得
                this.IsStartedNext = true;
                this.doStartNext();
            }
            // Repeated every frame while DamageID is known.
            if (null != this.RequestSetCollider && this.DamageID.HasValue)
            {
                //武器へ受け取り判定を設定
                this.RequestSetCollider.registerRequestSet(this.DamageID.Value);
            }
            foreach (Player player in this.Players)
            {
                if (player.isRequested)
                {
                    player.start(this.getTargetElements(player));
                }
                else
                {
                    player.update();
                }
            }
            this.IsStarted = true;
        }

        /// <summary>
        /// Takes the weapon ID straight from the other component's weapon, skipping the component
        /// lookup done for plain objects.
        /// </summary>
        private void requestInternal(HitInfo info, EPVExpertWeaponLanding other)
        {
            this.requestInternal(info, other.GameObject, other.OwnerWeapon.weaponID);
        }

        /// <summary>
        /// Resolves the opponent's weapon from the object itself or, for a bullet, from the
        /// bullet's owning weapon; objects with neither are ignored.
        /// </summary>
        private void requestInternal(HitInfo info, via.GameObject other)
        {
            Weapon weapon = other.getComponent<Weapon>();
            if (null == weapon)
            {
                //武器本体じゃない場合は弾として認識できる物か確認
                BulletBase bullet = other.getComponent<BulletBase>();
                if (null != bullet)
                {
                    weapon = bullet.ownerWeapon;
                }
            }
            if (null == weapon) return;

            this.requestInternal(info, other, weapon.weaponID);
        }

        /// <summary>
        /// Refuses a second effect for an opponent that is already playing. It then requires at
        /// least one element, across all data sets, whose target ID matches this weapon and whose
        /// other ID matches the opponent. Only then is the first free slot claimed; the elements
        /// themselves are gathered again at start time by getTargetElements.
        /// </summary>
        private void requestInternal(HitInfo info, via.GameObject opponentObj, WeaponID opponentID)
        {
            foreach (Player player in Players)
            {
                if (player.isPlayingWith(opponentObj))
                {
                    //相手が既にエフェクトを再生中
                    return;
                }
            }

            bool isRequest = false;
            WeaponID ownerID = OwnerWeapon.weaponID;
            for (uint i = 0; i < this.getDataNum(); i++)
            {
                EPVExpertWeaponLandingData data = this.getData(i);
                foreach (EPVExpertWeaponLandingData.WeaponLandingElement element in data)
                {
                    if (EffectHelper.targetID.isTarget(element.targetId, this.OwnerWeapon.GameObject, typeof(EPVExpertWeaponLandingData)) && EffectHelper.targetID.isTarget(element.anotherId, opponentObj, typeof(EPVExpertWeaponLandingData)))
                    {
                        //武器が対象
                        isRequest = true;
                        break;
                    }
                }
                if (isRequest) break;
            }

            if (!isRequest)
            {
                //武器同士じゃない
                return;
            }

            bool success = false;
            // First free slot wins; if all eight are taken, the request is lost and an error is
            // logged.
            foreach (Player emptyPlayer in this.Players)
            {
                if (emptyPlayer.trySet(info, opponentObj, opponentID))
                {
                    success = true;
                    break;
                }
            }
            if (!success)
            {
                via.debug.errorLine(this.GameObject.Name + " で武器同士の衝突エフェクトが同時に処理できる限界数を超えました");
            }
        }

        /// <summary>
        /// Lazily yields every matching element, in data-set then element order. It is enumerated
        /// inside start's loop, so matching uses the opponent stored in the slot at that time.
        /// </summary>
        private IEnumerable<EPVExpertWeaponLandingData.WeaponLandingElement> getTargetElements(Player player)
        {
            WeaponID ownerID = this.OwnerWeapon.weaponID;
            for (uint i = 0; i < this.getDataNum(); i++)
            {
                EPVExpertWeaponLandingData data = this.getData(i);
                foreach (EPVExpertWeaponLandingData.WeaponLandingElement element in data)
                {
                    if (EffectHelper.targetID.isTarget(element.targetId, this.OwnerWeapon.GameObject, typeof(EPVExpertWeaponLandingData)) && EffectHelper.targetID.isTarget(element.anotherId, player.opponentGameObj, typeof(EPVExpertWeaponLandingData)))
                    {
                        yield return element;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before wall-hit checks. It takes Attribute3 from the first registered attack set
        /// that is not a system query, registers this component's attack set and copies that value
        /// into it, then writes the same value into every registered system-query set. With no such
        /// attack set, attack stays 0 and the query sets get 0. If this component's attack set
        /// lacks AttackUserData, the method returns before the query sets are touched.
        /// </summary>
        private void requestAttackID()
        {
            uint attack = 0;
            uint requestSetCount = this.RequestSetCollider.NumRequestSets;
            for (uint i = 0; i < requestSetCount; i++)
            {
                bool enable = this.RequestSetCollider.isRegisteredRequestSet(i);
                if (enable)
                {
                    AttackUserData set = RequestSetCollider.getRequestSetUserData(i) as AttackUserData;
                    if (null != set)
                    {
                        if (set.Priority != ContactBaseUserData.PriorityLevel.SystemQuery)
                        {
                            //有効な攻撃判定
                            this.RequestSetCollider.registerRequestSet(this.AttackID.Value);
                            AttackUserData my = this.RequestSetCollider.getRequestSetUserData(this.AttackID.Value) as AttackUserData;
                            if (null == my)
                            {
                                return;
                            }
                            my.Attribute3 = set.Attribute3;
                            attack = set.Attribute3;
                            break;
                        }
                    }
                }
            }
            for (uint i = 0; i < requestSetCount; i++)
            {
                bool enable = this.RequestSetCollider.isRegisteredRequestSet(i);
                if (enable)
                {
                    AttackUserData set = RequestSetCollider.getRequestSetUserData(i) as AttackUserData;
                    if (null != set)
                    {
                        if (set.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                        {
                            //有効なQuery判定
                            set.Attribute3 = attack;
                        }
                    }
                }
            }
        }
    }
}
