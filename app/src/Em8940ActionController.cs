/*
 * Drives the Em8940 final sequence from motion event tags and counts qualifying face hits. Only
 * hits from a Handgun_Albert bullet matter. Body hits on parts User01 to User05 play the death of
 * tentacle layers H1 to H5, and other parts go to the base damage handling. Face hits reported by
 * the child Em8950DamageController raise a counter that is mirrored into the global FSM. doStart
 * registers three event processes: a footwork timer, three approach stages that reset the counter
 * and track ApproachStep, and a finish-dead stage that kicks the dead timeline, fades the T layers
 * and finishes death.
 */
using app;
using app.Collision;
using app.Em8940;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// エネミーの行動を制御します。
    /// </summary>
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8940/")]
    public class Em8940ActionController : EnemyActionController
    {
        /// <summary>
        /// Values run Body = 0, T1 to T5 = 1 to 5, and H1 to H5 = 6 to 10. The literal layer
        /// numbers 6 to 10 in playTentacleDead and the loops up to 11 depend on this order.
        /// </summary>
        public enum LayerIndex
        {
            Body = 0,
            T1,
            T2,
            T3,
            T4,
            T5,
            H1,
            H2,
            H3,
            H4,
            H5,
        }

        /// <summary>
        /// Optional reference; when it is set, doAwake resolves its TimeLineKicker, which
        /// requestDeadTimeline kicks.
        /// </summary>
        [DataMember]
        private GameObjectRef DeadTimelineObj;

        /// <summary>
        /// The _00 to _04 damage timelines pair with H1 to H5 in playTentacleDead. An empty
        /// reference leaves its kicker null, and that kick is skipped.
        /// </summary>
        [DataMember]
        private GameObjectRef DamageTimelineObj_00;

        [DataMember]
        private GameObjectRef DamageTimelineObj_01;


        [DataMember]
        private GameObjectRef DamageTimelineObj_02;


        [DataMember]
        private GameObjectRef DamageTimelineObj_03;


        [DataMember]
        private GameObjectRef DamageTimelineObj_04;


        /// <summary>
        /// Counts face hits by the one accepted weapon. It is reset on entering each approach stage.
        /// </summary>
        private uint DamageCount;

        /// <summary>
        /// Holds 0 after doAwake and 1, 2 or 3 after entering the matching approach tag. Nothing
        /// resets it afterwards, so it keeps the last stage reached. faceDoDamage and the approach
        /// Run handler check it for 3.
        /// </summary>
        private uint ApproachStep;

        /// <summary>
        /// Cached in doAwake and used by the event handlers for motion FSM variables, interpolation
        /// and motion-end checks.
        /// </summary>
        private MotionManager MotionManager;

        private TimeLineKicker DeadTimelineKicker;

        private TimeLineKicker DamageTimelineKicker_00;

        private TimeLineKicker DamageTimelineKicker_01;

        private TimeLineKicker DamageTimelineKicker_02;

        private TimeLineKicker DamageTimelineKicker_03;

        private TimeLineKicker DamageTimelineKicker_04;

        /// <summary>
        /// Cached in doAwake and fetched again in setupEventActionProcess;
        /// processLastBossFinishDead sets its isEventEnd.
        /// </summary>
        private GameEventActionController MyGameEventActionController;

        private Em8940Status MyStatus;

        protected override void doAwake()
        {
            base.doAwake();

            DamageCount = 0;
            ApproachStep = 0;

            MyGameEventActionController = this.GameObject.getComponent<GameEventActionController>();
            this.MotionManager = this.GameObject.getComponent<MotionManager>();
            MyStatus = this.GameObject.getComponent<Em8940Status>();

            // IsEmpty guards each Target access, so an unset timeline reference simply leaves its
            // kicker null.
            if (!DeadTimelineObj.IsEmpty)
            {
                DeadTimelineKicker = DeadTimelineObj.Target.getComponent<TimeLineKicker>();
            }

            if (!DamageTimelineObj_00.IsEmpty)
            {
                DamageTimelineKicker_00 = DamageTimelineObj_00.Target.getComponent<TimeLineKicker>();
            }

            if (!DamageTimelineObj_01.IsEmpty)
            {
                DamageTimelineKicker_01 = DamageTimelineObj_01.Target.getComponent<TimeLineKicker>();
            }

            if (!DamageTimelineObj_02.IsEmpty)
            {
                DamageTimelineKicker_02 = DamageTimelineObj_02.Target.getComponent<TimeLineKicker>();
            }

            if (!DamageTimelineObj_03.IsEmpty)
            {
                DamageTimelineKicker_03 = DamageTimelineObj_03.Target.getComponent<TimeLineKicker>();
            }

            if (!DamageTimelineObj_04.IsEmpty)
            {
                DamageTimelineKicker_04 = DamageTimelineObj_04.Target.getComponent<TimeLineKicker>();
            }

            // Face hits come from an Em8950DamageController anywhere under this object. Without
            // one, faceDoDamage is never subscribed and the face-hit count stays 0.
            Em8950DamageController Damage = Util.getComponentInChildren<Em8950DamageController>(this.GameObject);
            if (Damage != null)
            {
                Damage.DoDamageHandler += this.faceDoDamage;
            }
        }

        protected override void doStart()
        {
            base.doStart();

            // Event processes are registered in doStart, after doAwake has cached the components
            // the handlers use.
            setupEventActionProcess();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        public override void giveDamage(HitController.DamageInfo damageInfo, System.Collections.Generic.Dictionary<PartsType, float> stunPartsByDamage)
        {
            // Hits that do not come from a Handgun_Albert bullet return here and skip
            // base.giveDamage entirely, so they get no damage handling at all.
            if (!isDamagedByAlbert(damageInfo))
            {
                return;
            }

            // Parts User01 to User05 map to H1 to H5 and also bypass the base. For example, a
            // qualifying hit on User03 sets bDamageH3 on layer 8 and kicks
            // DamageTimelineKicker_02.
            if (damageInfo.Parts == PartsType.User01)
            {
                playTentacleDead(LayerIndex.H1);
            }
            else if (damageInfo.Parts == PartsType.User02)
            {
                playTentacleDead(LayerIndex.H2);
            }
            else if (damageInfo.Parts == PartsType.User03)
            {
                playTentacleDead(LayerIndex.H3);
            }
            else if (damageInfo.Parts == PartsType.User04)
            {
                playTentacleDead(LayerIndex.H4);
            }
            else if (damageInfo.Parts == PartsType.User05)
            {
                playTentacleDead(LayerIndex.H5);
            }
            else
            {
                base.giveDamage(damageInfo, stunPartsByDamage);
            }
        }

        private void faceDoDamage(HitController.DamageInfo damageInfo)
        {
            if (!isDamagedByAlbert(damageInfo))
            {
                return;
            }

            // The counter is updated before the FSM write, so the global uFaceDamageCount holds
            // the new count, cast to int.
            DamageCount++;
            GameManager.setFsmGlobalIntValue(Em8940Hash.GlobalVar.uFaceDamageCount, (int)DamageCount);
            // Only the first qualifying hit of stage 3 sets bToApproach3. At ApproachStep 3, the
            // first hit makes DamageCount 1 and sets the flag, while the second makes it 2 and
            // writes nothing. In stages 1 and 2 the flag is never set here.
            if (DamageCount == 1 && ApproachStep == 3)
            {
                GameManager.setFsmGlobalBoolValue(Em8940Hash.GlobalVar.bToApproach3, true);
            }
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            // The damage is dropped without starting any damage action.
            this.forgetDamage();
        }

        /// <summary>
        /// No dead action is requested here; the death sequence runs from processLastBossFinishDead
        /// instead.
        /// </summary>
        protected override void requestDeadAction()
        {
        }

        /// <summary>
        /// True only when the attacking object has a BulletBase whose ownerWeapon exists and has
        /// weaponID Handgun_Albert. Melee hits, other guns and bullets without an owner weapon all
        /// give false.
        /// </summary>
        private bool isDamagedByAlbert(HitController.DamageInfo damageInfo)
        {
            //"弓矢が当たってもダメージ状態・しめ付け状態に遷移しないように
            BulletBase BulletBase = damageInfo.AttackGameObject.getComponent<BulletBase>();
            if (BulletBase != null)
            {
                WeaponGun ArrowGun = BulletBase.ownerWeapon;
                if (ArrowGun != null && ArrowGun.weaponID == WeaponID.Handgun_Albert)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The steps run in this order: the dead timeline is kicked, bLastBossDead is set on all 11
        /// layers, every H tentacle plays its death, and selfDie with the Force reason runs last.
        /// </summary>
        private void requestDeadTimeline()
        {
            if (DeadTimelineKicker != null)
            {
                DeadTimelineKicker.requestKick();
            }

            // 11 is the number of LayerIndex values, so this loop covers Body, T1 to T5 and H1 to
            // H5.
            for (uint index = 0; index < 11; index++)
            {
                MotionManager.setBoolToMotionFsmVariable(Em8940Hash.UserVar.bLastBossDead, true, index, true);
            }

            playTentacleDead(LayerIndex.H1);
            playTentacleDead(LayerIndex.H2);
            playTentacleDead(LayerIndex.H3);
            playTentacleDead(LayerIndex.H4);
            playTentacleDead(LayerIndex.H5);

            this.selfDie(EnemyActionController.SelfDieReasonType.Force);
        }

        /// <summary>
        /// Only H1 to H5 are handled; Body and the T layers fall through the switch and do nothing.
        /// Each case sets its own bDamage flag on layer (int)H1 to (int)H5, that is 6 to 10, and
        /// kicks the paired damage timeline if one exists.
        /// </summary>
        private void playTentacleDead(LayerIndex layerIndex)
        {
            switch (layerIndex)
            {
                case LayerIndex.H1:
                    this.myMotionManager.setBoolToMotionFsmVariable(Em8940Hash.UserVar.bDamageH1, true, 6, true);
                    if (DamageTimelineKicker_00 != null)
                    {
                        DamageTimelineKicker_00.requestKick();
                    }
                    break;

                case LayerIndex.H2:
                    this.myMotionManager.setBoolToMotionFsmVariable(Em8940Hash.UserVar.bDamageH2, true, 7, true);
                    if (DamageTimelineKicker_01 != null)
                    {
                        DamageTimelineKicker_01.requestKick();
                    }
                    break;

                case LayerIndex.H3:
                    this.myMotionManager.setBoolToMotionFsmVariable(Em8940Hash.UserVar.bDamageH3, true, 8, true);
                    if (DamageTimelineKicker_02 != null)
                    {
                        DamageTimelineKicker_02.requestKick();
                    }
                    break;

                case LayerIndex.H4:
                    this.myMotionManager.setBoolToMotionFsmVariable(Em8940Hash.UserVar.bDamageH4, true, 9, true);
                    if (DamageTimelineKicker_03 != null)
                    {
                        DamageTimelineKicker_03.requestKick();
                    }
                    break;

                case LayerIndex.H5:
                    this.myMotionManager.setBoolToMotionFsmVariable(Em8940Hash.UserVar.bDamageH5, true, 10, true);
                    if (DamageTimelineKicker_04 != null)
                    {
                        DamageTimelineKicker_04.requestKick();
                    }
                    break;
            }
        }

        private void setupEventActionProcess()
        {
            MyGameEventActionController = this.GameObject.getComponent<GameEventActionController>();

            // Each process fills an AddTagHandlerParam with the tags it reacts to and with its
            // Enter, Run, Exit or Fadein handlers.
            MyGameEventActionController.addProcess(processLastBossFootWork);
            MyGameEventActionController.addProcess(processLastBossFinishApproaching);
            MyGameEventActionController.addProcess(processLastBossFinishDead);
        }

        private void processLastBossFootWork(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em8940Hash.EventActionState.LastBossFootWork);

            // There is one timer per registration, captured by all three handlers. Each entry into
            // the footwork tag restarts it, and Exit clears it.
            TinyTimer FootWorkTimer = new TinyTimer();

            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // Entry starts the timer at 8.0 counting up and clears bFootWorkEnd, so a flag
                // left true by an earlier footwork is lowered.
                FootWorkTimer.set(8.0f, false, TinyTimer.Mode.Up);
                GameManager.setFsmGlobalBoolValue(Em8940Hash.GlobalVar.bFootWorkEnd, false);
                this.MotionManager.InterpolationJointGroup.setInterpolation(InterpolationJointGroup.Preset.Layer0_Root, 0, 0, false);
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // The isSet check keeps Run from polling a timer that Exit has cleared.
                // bFootWorkEnd goes true once checkUpdate reports true.
                if (FootWorkTimer.isSet && FootWorkTimer.checkUpdate())
                {
                    GameManager.setFsmGlobalBoolValue(Em8940Hash.GlobalVar.bFootWorkEnd, true);
                }
            };

            param.Exit = (MotionDelegate.HandlerArg arg) =>
            {
                FootWorkTimer.clear();
            };
        }

        private void processLastBossFinishApproaching(MotionDelegate.AddTagHandlerParam param)
        {
            // One handler serves all three stages; in Enter, arg.TagHash picks which step is set.
            param.Hashes.Add(Em8940Hash.EventActionState.LastBossFinishApproaching1);
            param.Hashes.Add(Em8940Hash.EventActionState.LastBossFinishApproaching2);
            param.Hashes.Add(Em8940Hash.EventActionState.LastBossFinishApproaching3);

            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // Each approach stage starts with the face-hit count and the approach-3 flag reset
                // in the global FSM. The local DamageCount is reset as well.
                DamageCount = 0;
                GameManager.setFsmGlobalIntValue(Em8940Hash.GlobalVar.uFaceDamageCount, 0);
                GameManager.setFsmGlobalBoolValue(Em8940Hash.GlobalVar.bToApproach3, false);
                if (arg.TagHash == Em8940Hash.EventActionState.LastBossFinishApproaching1)
                {
                    // Only the first stage starts the tentacle loop, and it does so on all 11
                    // layers.
                    for (uint index = 0; index < 11; index++)
                    {
                        MotionManager.setBoolToMotionFsmVariable(Em8940Hash.UserVar.bStartTentacleLoop, true, index, true);
                    }
                    ApproachStep = 1;
                }
                else if (arg.TagHash == Em8940Hash.EventActionState.LastBossFinishApproaching2)
                {
                    ApproachStep = 2;
                }
                else if (arg.TagHash == Em8940Hash.EventActionState.LastBossFinishApproaching3)
                {
                    ApproachStep = 3;
                }
                MotionManager.InterpolationJointGroup.setInterpolation(InterpolationJointGroup.Preset.Layer0_Root, 0, 0, false);
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Only in stage 3, once the motion on this tag's layer has ended, is
                // bLastBossPlayerDead set; stages 1 and 2 never set it here.
                if (ApproachStep == 3)
                {
                    if (MotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        GameManager.setFsmGlobalBoolValue(Em8940Hash.GlobalVar.bLastBossPlayerDead, true);
                    }
                }
            };

            param.Exit = (MotionDelegate.HandlerArg arg) =>
            {

            };
        }

        private void processLastBossFinishDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em8940Hash.EventActionState.LastBossFinishDead);

            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // Entering the tag runs the whole death setup: timelines, FSM flags, tentacle
                // deaths and selfDie.
                requestDeadTimeline();
            };

            param.Fadein = (MotionDelegate.HandlerArg arg) =>
            {
                // Fades layers 1 to 5 (T1 to T5) out as the transition interpolates: a normalized
                // time of 0.25 gives a BlendRate of 0.75, and 1.0 gives 0. The Body and H layers
                // keep their blend.
                for (int index = 1; index <= (int)LayerIndex.T5; index++)
                {
                    myMotion.getLayerApp(index).BlendRate = 1.0f - MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex);
                }
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // The isFinishedDead check keeps finishDead from repeating once death reports
                // finished; isEventEnd is raised alongside it for the event controller.
                if (!this.isFinishedDead && MotionManager.isMotionEnd(arg.LayerIndex))
                {
                    this.finishDead();
                    MyGameEventActionController.isEventEnd = true;
                }

            };
        }
    }
}
