/*
 * Binds a set of named motion tags for one enemy type to motion group IDs held by a
 * BasicAnimationController. Each tag is a static readonly uint produced by MotionDelegate.makeHash
 * from a string that spells the field's own name, so a tag's value depends only on that string.
 * The class's only method, registerToBasicAnimationController, passes each tag, together with one
 * or more MotionGroupIDList members, to the controller's register method for one action kind:
 * idle, one-motion, normal move, strafe, pivot turn or attack. The controller holds all the
 * resulting state; this class keeps nothing but the tag values.
 */
namespace app
{
    /// <summary>
    /// Every member is static, so the class serves as a table of tag constants plus the routine
    /// that hands them to a controller. The type initializer sets the fields in textual order, and
    /// no field initializer reads another field, so reordering the declarations below changes no
    /// value.
    /// </summary>
    public class Em3000ActionTag
    {
        /// <summary>
        /// Registers the tags roughly grouped by motion list: basic and wander motions, movement,
        /// attacks, damage, death and appearance, then the chapter-specific lists. Each call pairs
        /// one tag with the motion group IDs that the chosen register method takes. The method
        /// keeps no state of its own, so every effect lands on bac. Calling it twice on the same
        /// controller repeats every registration, and what that does is decided by
        /// BasicAnimationController. The fields it reads are declared after it, which is fine
        /// because static field initializers run before any static field is first read.
        /// </summary>
        public static void registerToBasicAnimationController(BasicAnimationController bac)
        {
            // Idle tags go through registerIdleAction, which takes a single group like the
            // one-motion calls. Idle and IdleBattle both draw from the em3000Basic list.
            bac.registerIdleAction(Idle, MotionGroupIDList.em3000Basic.Idle);
            bac.registerIdleAction(IdleBattle, MotionGroupIDList.em3000Basic.IdleBattle);

            // Rest1 through Rest6 each get their own tag and their own em3000Basic group.
            // SearchEndRest1 sits between Rest1 and Rest2 here, but call order has no bearing on
            // tag values, which come only from the hash strings.
            bac.registerOneMotionAction(Rest1, MotionGroupIDList.em3000Basic.Rest1);

            bac.registerOneMotionAction(SearchEndRest1, MotionGroupIDList.em3000Basic.SearchEndRest1);

            bac.registerOneMotionAction(Rest2, MotionGroupIDList.em3000Basic.Rest2);

            bac.registerOneMotionAction(Rest3, MotionGroupIDList.em3000Basic.Rest3);

            bac.registerOneMotionAction(Rest4, MotionGroupIDList.em3000Basic.Rest4);

            bac.registerOneMotionAction(Rest5, MotionGroupIDList.em3000Basic.Rest5);

            bac.registerOneMotionAction(Rest6, MotionGroupIDList.em3000Basic.Rest6);

            // The wander turns are one-shot motions with the side built into both the tag and the
            // group. PivotTurn and FastTurn below differ: each takes a left and a right group
            // under a single tag.
            bac.registerOneMotionAction(TurnForWanderR, MotionGroupIDList.em3000Basic.TurnForWanderR);

            bac.registerOneMotionAction(TurnForWanderL, MotionGroupIDList.em3000Basic.TurnForWanderL);

            // The Branch wander turns follow the same pattern: one tag and one group per side.
            bac.registerOneMotionAction(TurnForWanderBranchR, MotionGroupIDList.em3000Basic.TurnForWanderBranchR);

            bac.registerOneMotionAction(TurnForWanderBranchL, MotionGroupIDList.em3000Basic.TurnForWanderBranchL);
            
            // registerNormalMoveAction takes the tag, then the _Left group, then the _Right group.
            // Every normal-move call in this method keeps that left-then-right order. Swapping the
            // two arguments would give the controller the groups in mirrored roles.
            bac.registerNormalMoveAction(WalkNormal, MotionGroupIDList.em3000Move.WalkNormal_Left, MotionGroupIDList.em3000Move.WalkNormal_Right);

            // Branch and SearchEndBranch are registered as one-motion actions with only their
            // _Left groups. These tags are therefore bound to the left-side group alone, even
            // though the tag names carry no side.
            bac.registerOneMotionAction(Branch, MotionGroupIDList.em3000Move.Branch_Left);

            bac.registerOneMotionAction(SearchEndBranch, MotionGroupIDList.em3000Move.SearchEndBranch_Left);

            // Strafe registration takes four groups after the tag, in the order left-front,
            // right-front, left-back, right-back. For example, WalkStrafe_RightBack is the fifth
            // argument overall and the fourth group. The C3B2Final strafe call further down uses
            // the same order.
            bac.registerStrafeAction(WalkStrafe, 
                                     MotionGroupIDList.em3000Move.WalkStrafe_LeftFront, MotionGroupIDList.em3000Move.WalkStrafe_RightFront,
                                     MotionGroupIDList.em3000Move.WalkStrafe_LeftBack, MotionGroupIDList.em3000Move.WalkStrafe_RightBack);

            // WalkFire has the same normal-move shape as WalkNormal, so it also needs both a left
            // and a right group.
            bac.registerNormalMoveAction(WalkFire, MotionGroupIDList.em3000Move.WalkFire_Left, MotionGroupIDList.em3000Move.WalkFire_Right);

            // PivotTurn and FastTurn use registerPivotTurnAction and pass the left group before
            // the right, matching the normal-move order.
            bac.registerPivotTurnAction(PivotTurn, MotionGroupIDList.em3000Move.PivotTurn_Left, MotionGroupIDList.em3000Move.PivotTurn_Right);

            // FastTurn is a separate tag from PivotTurn, with its own pair of em3000Move groups.
            bac.registerPivotTurnAction(FastTurn, MotionGroupIDList.em3000Move.FastTurn_Left, MotionGroupIDList.em3000Move.FastTurn_Right);

            // The four TurnAttack tags go through registerOneMotionAction even though their groups
            // sit in em3000Move. The register method chosen for each tag, not the list its group
            // comes from, decides the kind of action the controller is given.
            bac.registerOneMotionAction(TurnAttackF, MotionGroupIDList.em3000Move.TurnAttackF);

            bac.registerOneMotionAction(TurnAttackR, MotionGroupIDList.em3000Move.TurnAttackR);

            bac.registerOneMotionAction(TurnAttackL, MotionGroupIDList.em3000Move.TurnAttackL);

            bac.registerOneMotionAction(TurnAttackB, MotionGroupIDList.em3000Move.TurnAttackB);

            // From here the step-in moves switch to registerAttackAction, still with a single
            // group each.
            bac.registerAttackAction(StepInStraight, MotionGroupIDList.em3000Move.StepInStraight);

            bac.registerAttackAction(StepInSide, MotionGroupIDList.em3000Move.StepInSide);

            bac.registerAttackAction(StepInThrust, MotionGroupIDList.em3000Move.StepInThrust);

            bac.registerAttackAction(StepInGrab, MotionGroupIDList.em3000Move.StepInGrab);

            // The T-prefixed step-in tags are separate fields with their own hash strings and
            // their own T-prefixed groups. They are not aliases of the plain tags above.
            bac.registerAttackAction(TStepInStraight, MotionGroupIDList.em3000Move.TStepInStraight);

            bac.registerAttackAction(TStepInSide, MotionGroupIDList.em3000Move.TStepInSide);

            bac.registerAttackAction(TStepInThrust, MotionGroupIDList.em3000Move.TStepInThrust);

            bac.registerAttackAction(TStepInGrab, MotionGroupIDList.em3000Move.TStepInGrab);

            // Zigzag and TZigzag are registered as attack actions even though their groups come
            // from em3000Move.
            bac.registerAttackAction(Zigzag, MotionGroupIDList.em3000Move.Zigzag);

            bac.registerAttackAction(TZigzag, MotionGroupIDList.em3000Move.TZigzag);

            // The swing attacks come in plain, L-prefixed and T-prefixed forms. Each form gets its
            // own tag and a matching em3000Attack group.
            bac.registerAttackAction(SwingR, MotionGroupIDList.em3000Attack.SwingR);

            bac.registerAttackAction(SwingL, MotionGroupIDList.em3000Attack.SwingL);

            bac.registerAttackAction(SwingDown, MotionGroupIDList.em3000Attack.SwingDown);

            bac.registerAttackAction(LSwingR, MotionGroupIDList.em3000Attack.LSwingR);

            bac.registerAttackAction(LSwingL, MotionGroupIDList.em3000Attack.LSwingL);

            bac.registerAttackAction(LSwingDown, MotionGroupIDList.em3000Attack.LSwingDown);

            // SwingCombo and TSwingCombo are attack registrations. SupportSwingCombo below takes a
            // different register method.
            bac.registerAttackAction(SwingCombo, MotionGroupIDList.em3000Attack.SwingCombo);

            bac.registerAttackAction(TSwingR, MotionGroupIDList.em3000Attack.TSwingR);

            bac.registerAttackAction(TSwingL, MotionGroupIDList.em3000Attack.TSwingL);

            bac.registerAttackAction(TSwingDown, MotionGroupIDList.em3000Attack.TSwingDown);

            bac.registerAttackAction(TLSwingR, MotionGroupIDList.em3000Attack.TLSwingR);

            bac.registerAttackAction(TLSwingDown, MotionGroupIDList.em3000Attack.TLSwingDown);

            bac.registerAttackAction(TSwingCombo, MotionGroupIDList.em3000Attack.TSwingCombo);

            // SupportSwingCombo and SwingB come from em3000Attack but use registerOneMotionAction.
            // They are bound the same way as the damage and appearance motions, not the way the
            // surrounding attacks are.
            bac.registerOneMotionAction(SupportSwingCombo, MotionGroupIDList.em3000Attack.SupportSwingCombo);

            bac.registerOneMotionAction(SwingB, MotionGroupIDList.em3000Attack.SwingB);

            // PunchL and the calls after it return to registerAttackAction, with one em3000Attack
            // group each.
            bac.registerAttackAction(PunchL, MotionGroupIDList.em3000Attack.PunchL);

            bac.registerAttackAction(StepBack, MotionGroupIDList.em3000Attack.StepBack);

            bac.registerAttackAction(NeckSlash, MotionGroupIDList.em3000Attack.NeckSlash);

            bac.registerAttackAction(ShovelLift, MotionGroupIDList.em3000Attack.ShovelLift);

            bac.registerAttackAction(CutLeg, MotionGroupIDList.em3000Attack.CutLeg);

            bac.registerAttackAction(Climax, MotionGroupIDList.em3000Attack.Climax);

            bac.registerAttackAction(CommonGrab, MotionGroupIDList.em3000Attack.CommonGrab);

            // The T-prefixed forms of NeckSlash, ShovelLift, CutLeg, Climax and CommonGrab each
            // bind their own T-prefixed group.
            bac.registerAttackAction(TNeckSlash, MotionGroupIDList.em3000Attack.TNeckSlash);

            bac.registerAttackAction(TShovelLift, MotionGroupIDList.em3000Attack.TShovelLift);

            bac.registerAttackAction(TCutLeg, MotionGroupIDList.em3000Attack.TCutLeg);

            bac.registerAttackAction(TClimax, MotionGroupIDList.em3000Attack.TClimax);

            bac.registerAttackAction(TCommonGrab, MotionGroupIDList.em3000Attack.TCommonGrab);

            // Each AttackRush direction gets its own tag and group. The side is fixed per tag, not
            // chosen at registration.
            bac.registerAttackAction(AttackRushF, MotionGroupIDList.em3000Attack.AttackRushF);

            bac.registerAttackAction(AttackRushR, MotionGroupIDList.em3000Attack.AttackRushR);

            bac.registerAttackAction(AttackRushL, MotionGroupIDList.em3000Attack.AttackRushL);

            bac.registerAttackAction(AttackRushB, MotionGroupIDList.em3000Attack.AttackRushB);

            // AttackKnockF is registered as an attack, while AttackKnockB on the next call uses
            // registerOneMotionAction. The two tags therefore reach the controller as different
            // action kinds, even though both groups come from em3000Attack.
            bac.registerAttackAction(AttackKnockF, MotionGroupIDList.em3000Attack.AttackKnockF);

            bac.registerOneMotionAction(AttackKnockB, MotionGroupIDList.em3000Attack.AttackKnockB);

            // The door-opening tags take their groups from em3000Basic but are handed to
            // registerAttackAction.
            bac.registerAttackAction(OpenDoorNormal, MotionGroupIDList.em3000Basic.OpenDoorNormal);

            bac.registerAttackAction(OpenDoorKick, MotionGroupIDList.em3000Basic.OpenDoorKick);

            // Each damage reaction has its own tag for each hit zone and direction, with one group
            // in em3000Damage. There is no left/right pairing here, so each side needs its own
            // call.
            bac.registerOneMotionAction(MidHeadF, MotionGroupIDList.em3000Damage.MidHeadF);

            bac.registerOneMotionAction(MidHeadFR, MotionGroupIDList.em3000Damage.MidHeadFR);

            bac.registerOneMotionAction(MidHeadFL, MotionGroupIDList.em3000Damage.MidHeadFL);

            bac.registerOneMotionAction(MidHeadB, MotionGroupIDList.em3000Damage.MidHeadB);

            bac.registerOneMotionAction(MidHeadR, MotionGroupIDList.em3000Damage.MidHeadR);

            bac.registerOneMotionAction(MidHeadL, MotionGroupIDList.em3000Damage.MidHeadL);

            bac.registerOneMotionAction(MidBodyF, MotionGroupIDList.em3000Damage.MidBodyF);

            bac.registerOneMotionAction(MidBodyB, MotionGroupIDList.em3000Damage.MidBodyB);

            bac.registerOneMotionAction(MidBodyR, MotionGroupIDList.em3000Damage.MidBodyR);

            bac.registerOneMotionAction(MidBodyL, MotionGroupIDList.em3000Damage.MidBodyL);

            bac.registerOneMotionAction(MidLegR, MotionGroupIDList.em3000Damage.MidLegR);

            bac.registerOneMotionAction(MidLegL, MotionGroupIDList.em3000Damage.MidLegL);

            // Each Run-suffixed tag binds the em3000Damage group with the same Run-suffixed name.
            bac.registerOneMotionAction(MidHeadFRun, MotionGroupIDList.em3000Damage.MidHeadFRun);

            bac.registerOneMotionAction(MidHeadBRun, MotionGroupIDList.em3000Damage.MidHeadBRun);

            bac.registerOneMotionAction(MidHeadRRun, MotionGroupIDList.em3000Damage.MidHeadRRun);

            bac.registerOneMotionAction(MidHeadLRun, MotionGroupIDList.em3000Damage.MidHeadLRun);

            bac.registerOneMotionAction(MidBodyFRun, MotionGroupIDList.em3000Damage.MidBodyFRun);

            bac.registerOneMotionAction(MidBodyBRun, MotionGroupIDList.em3000Damage.MidBodyBRun);

            bac.registerOneMotionAction(MidBodyRRun, MotionGroupIDList.em3000Damage.MidBodyRRun);

            bac.registerOneMotionAction(MidBodyLRun, MotionGroupIDList.em3000Damage.MidBodyLRun);

            bac.registerOneMotionAction(MidLegRRun, MotionGroupIDList.em3000Damage.MidLegRRun);

            bac.registerOneMotionAction(MidLegLRun, MotionGroupIDList.em3000Damage.MidLegLRun);

            // The CommonKneeDown tags cover front, back, left and right as four separate
            // one-motion registrations.
            bac.registerOneMotionAction(CommonKneeDownFromF, MotionGroupIDList.em3000Damage.CommonKneeDownFromF);

            bac.registerOneMotionAction(CommonKneeDownFromB, MotionGroupIDList.em3000Damage.CommonKneeDownFromB);

            bac.registerOneMotionAction(CommonKneeDownFromL, MotionGroupIDList.em3000Damage.CommonKneeDownFromL);

            bac.registerOneMotionAction(CommonKneeDownFromR, MotionGroupIDList.em3000Damage.CommonKneeDownFromR);

            // Dead takes the Dead member of the em3000Dead list.
            bac.registerOneMotionAction(Dead, MotionGroupIDList.em3000Dead.Dead);
            
            // The appearance motions come from em3000Basic, one tag per direction.
            bac.registerOneMotionAction(AppearF, MotionGroupIDList.em3000Basic.AppearF);

            bac.registerOneMotionAction(AppearR, MotionGroupIDList.em3000Basic.AppearR);

            bac.registerOneMotionAction(AppearL, MotionGroupIDList.em3000Basic.AppearL);

            // GetWeaponFireAxe is also a one-motion registration against em3000Basic.
            bac.registerOneMotionAction(GetWeaponFireAxe, MotionGroupIDList.em3000Basic.GetWeaponFireAxe);

            // From here on the groups come from chapter-specific lists: em3000Chapter3_1_* first,
            // then em3000Chapter3_2_*. The tags stay in one flat set of fields, so C# requires
            // every tag name in the class to be distinct regardless of chapter.
            bac.registerOneMotionAction(GetDown, MotionGroupIDList.em3000Chapter3_1_Basic.GetDown);

            bac.registerOneMotionAction(LookWindow, MotionGroupIDList.em3000Chapter3_1_Basic.LookWindow);

            bac.registerOneMotionAction(ArriveTable, MotionGroupIDList.em3000Chapter3_1_Basic.ArriveTable);

            bac.registerOneMotionAction(Provoke, MotionGroupIDList.em3000Chapter3_1_Basic.Provoke);

            bac.registerOneMotionAction(TurnForGetIntoCar, MotionGroupIDList.em3000Chapter3_1_Basic.TurnForGetIntoCar);

            // The four RunOver tags bind Chapter3_1 damage groups as one-motion actions.
            bac.registerOneMotionAction(RunOverR, MotionGroupIDList.em3000Chapter3_1_Damage.RunOverR);

            bac.registerOneMotionAction(RunOverL, MotionGroupIDList.em3000Chapter3_1_Damage.RunOverL);

            bac.registerOneMotionAction(RunOverRSide, MotionGroupIDList.em3000Chapter3_1_Damage.RunOverRSide);

            bac.registerOneMotionAction(RunOverLSide, MotionGroupIDList.em3000Chapter3_1_Damage.RunOverLSide);

            // DeadGarage and DeadRoller bind members named Dead from two different chapter dead
            // lists. The separate tag fields, each hashing its own string, keep these
            // registrations apart from the plain Dead tag.
            bac.registerOneMotionAction(DeadGarage, MotionGroupIDList.em3000Chapter3_1_Dead.Dead);

            bac.registerOneMotionAction(DeadRoller, MotionGroupIDList.em3000Chapter3_2_Dead.Dead);

            // Climb and Descend use Chapter3_2_Final_Move groups. Their start tags, ClimbStart and
            // DescendStart, are registered further down.
            bac.registerOneMotionAction(Climb, MotionGroupIDList.em3000Chapter3_2_Final_Move.Climb);

            bac.registerOneMotionAction(Descend, MotionGroupIDList.em3000Chapter3_2_Final_Move.Descend);
            
            // The scissors attacks all go through registerAttackAction, each with one group from
            // em3000Chapter3_2_Final_Attack.
            bac.registerAttackAction(AttackScissorsDash, MotionGroupIDList.em3000Chapter3_2_Final_Attack.AttackScissorsDash);

            bac.registerAttackAction(TurnAttackScissors, MotionGroupIDList.em3000Chapter3_2_Final_Attack.TurnAttackScissors);

            bac.registerAttackAction(DownAttackScissorsF, MotionGroupIDList.em3000Chapter3_2_Final_Attack.DownAttackScissorsF);

            bac.registerAttackAction(DownAttackScissorsB, MotionGroupIDList.em3000Chapter3_2_Final_Attack.DownAttackScissorsB);

            bac.registerAttackAction(RearAttackScissorsL, MotionGroupIDList.em3000Chapter3_2_Final_Attack.RearAttackScissorsL);

            bac.registerAttackAction(RearAttackScissorsR, MotionGroupIDList.em3000Chapter3_2_Final_Attack.RearAttackScissorsR);

            bac.registerAttackAction(ZeroAttackScissors, MotionGroupIDList.em3000Chapter3_2_Final_Attack.ZeroAttackScissors);

            bac.registerAttackAction(DashBlowScissors, MotionGroupIDList.em3000Chapter3_2_Final_Attack.DashBlowScissors);

            bac.registerAttackAction(ComboScissors, MotionGroupIDList.em3000Chapter3_2_Final_Attack.ComboScissors);

            // BreakPlatform, ZeroFrontBlow and DamageCancelBlow share the same single-group attack
            // registration as the scissors attacks.
            bac.registerAttackAction(BreakPlatform, MotionGroupIDList.em3000Chapter3_2_Final_Attack.BreakPlatform);

            bac.registerAttackAction(ZeroFrontBlow, MotionGroupIDList.em3000Chapter3_2_Final_Attack.ZeroFrontBlow);

            bac.registerAttackAction(DamageCancelBlow, MotionGroupIDList.em3000Chapter3_2_Final_Attack.DamageCancelBlow);

            bac.registerAttackAction(PainStream, MotionGroupIDList.em3000Chapter3_2_Final_Attack.PainStream);

            bac.registerAttackAction(CrazySwing, MotionGroupIDList.em3000Chapter3_2_Final_Attack.CrazySwing);

            bac.registerAttackAction(ComboScissorsBack, MotionGroupIDList.em3000Chapter3_2_Final_Attack.ComboScissorsBack);

            // Tags with the Em8000 prefix bind groups whose member names drop that prefix, for
            // example Em8000LegCut to LegCut and Em8000PropsBreakBlow to PropsBreakBlow. The tag
            // hash comes from the prefixed string, so the tag and group spellings vary
            // independently.
            bac.registerAttackAction(Em8000LegCut, MotionGroupIDList.em3000Chapter3_2_Final_Attack.LegCut);

            bac.registerAttackAction(Em8000PropsBreakBlow, MotionGroupIDList.em3000Chapter3_2_Final_Attack.PropsBreakBlow);

            bac.registerAttackAction(Em8000PropsBreakSwing, MotionGroupIDList.em3000Chapter3_2_Final_Attack.PropsBreakSwing);

            bac.registerAttackAction(Em8000ZeroFrontBack, MotionGroupIDList.em3000Chapter3_2_Final_Attack.ZeroFrontBack);

            // ShortPainStream and ShortBlow are separate attack tags from PainStream and the blows
            // above, with their own groups.
            bac.registerAttackAction(ShortPainStream, MotionGroupIDList.em3000Chapter3_2_Final_Attack.ShortPainStream);

            bac.registerAttackAction(ShortBlow, MotionGroupIDList.em3000Chapter3_2_Final_Attack.ShortBlow);

            // ClimbStart and DescendStart bind members spelled ClimbState and DescendState. The
            // tag hash strings are ClimbStart and DescendStart, as declared below.
            bac.registerOneMotionAction(ClimbStart, MotionGroupIDList.em3000Chapter3_2_Final_Move.ClimbState);

            bac.registerOneMotionAction(DescendStart, MotionGroupIDList.em3000Chapter3_2_Final_Move.DescendState);
            
            // The C3B2Final walk keeps WalkNormal's left-then-right order under its own tag.
            bac.registerNormalMoveAction(WalkNormalC3B2Final, 
                                         MotionGroupIDList.em3000Chapter3_2_Final_Move.WalkNormalC3B2Final_Left, 
                                         MotionGroupIDList.em3000Chapter3_2_Final_Move.WalkNormalC3B2Final_Right);

            // Uses the same four-group order as WalkStrafe: LeftFront, RightFront, LeftBack,
            // RightBack.
            bac.registerStrafeAction(WalkStrafeC3B2Final, 
                                     MotionGroupIDList.em3000Chapter3_2_Final_Move.WalkStrafeC3B2Final_LeftFront, 
                                     MotionGroupIDList.em3000Chapter3_2_Final_Move.WalkStrafeC3B2Final_RightFront,
                                     MotionGroupIDList.em3000Chapter3_2_Final_Move.WalkStrafeC3B2Final_LeftBack, 
                                     MotionGroupIDList.em3000Chapter3_2_Final_Move.WalkStrafeC3B2Final_RightBack);

            // Like Branch, BranchC3B2Final binds only its _Left group.
            bac.registerOneMotionAction(BranchC3B2Final, MotionGroupIDList.em3000Chapter3_2_Final_Move.BranchC3B2Final_Left);

            // Em8000WalkArmLost is a normal-move registration, so it passes the tag, then the left
            // group, then the right group.
            bac.registerNormalMoveAction(Em8000WalkArmLost, MotionGroupIDList.em3000Chapter3_2_Final_Move.Em8000WalkArmLost_Left, MotionGroupIDList.em3000Chapter3_2_Final_Move.Em8000WalkArmLost_Right);

            // The M-prefixed damage tags are distinct from the Mid-prefixed ones above. Each
            // hashes its own string and binds a Chapter3_2_Final_Damage group.
            bac.registerOneMotionAction(MHeadF, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MHeadF);

            bac.registerOneMotionAction(MHeadB, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MHeadB);

            bac.registerOneMotionAction(MHeadL, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MHeadL);

            bac.registerOneMotionAction(MHeadR, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MHeadR);

            bac.registerOneMotionAction(MBodyF, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MBodyF);

            bac.registerOneMotionAction(MBodyB, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MBodyB);

            bac.registerOneMotionAction(MBodyL, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MBodyL);

            bac.registerOneMotionAction(MBodyR, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MBodyR);

            // MidLegLC32F is listed before MidLegRC32F, the reverse of the order used for MidLegR
            // and MidLegL. Call order does not change which group each tag receives.
            bac.registerOneMotionAction(MidLegLC32F, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MidLegLC32F);

            bac.registerOneMotionAction(MidLegRC32F, MotionGroupIDList.em3000Chapter3_2_Final_Damage.MidLegRC32F);

            // ScissorsAppear binds the Appear member of Chapter3_2_Final_Base, so its tag name and
            // group member name differ.
            bac.registerOneMotionAction(ScissorsAppear, MotionGroupIDList.em3000Chapter3_2_Final_Base.Appear);

            bac.registerOneMotionAction(AppearGetScissors, MotionGroupIDList.em3000Chapter3_2_Final_Base.AppearGetScissors);

            // The Em8000 and Em8000Axe knee-down tags each cover front, back, left and right, plus
            // a Small tag that binds only the _Left group.
            bac.registerOneMotionAction(Em8000KneeDownFromF, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000KneeDownFromF);

            bac.registerOneMotionAction(Em8000KneeDownFromB, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000KneeDownFromB);

            bac.registerOneMotionAction(Em8000KneeDownFromL, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000KneeDownFromL);

            bac.registerOneMotionAction(Em8000KneeDownFromR, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000KneeDownFromR);

            bac.registerOneMotionAction(Em8000KneeDownSmall, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000KneeDownSmall_Left);

            // Em8000KneeDownNoMotionStart is still registered with a motion group, through the
            // same one-motion call as the others.
            bac.registerOneMotionAction(Em8000KneeDownNoMotionStart, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000KneeDownNoMotionStart);

            bac.registerOneMotionAction(Em8000AxeKneeDownFromF, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000AxeKneeDownFromF);

            bac.registerOneMotionAction(Em8000AxeKneeDownFromB, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000AxeKneeDownFromB);

            bac.registerOneMotionAction(Em8000AxeKneeDownFromL, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000AxeKneeDownFromL);

            bac.registerOneMotionAction(Em8000AxeKneeDownFromR, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000AxeKneeDownFromR);

            bac.registerOneMotionAction(Em8000AxeKneeDownSmall, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000AxeKneeDownSmall_Left);

            // RestWarCry through Em8000CuttingCorpsebag are one-motion registrations against
            // Chapter3_2_Final_Base.
            bac.registerOneMotionAction(RestWarCry, MotionGroupIDList.em3000Chapter3_2_Final_Base.RestWarCry);

            // Break and Recovery are separate tags for both the arm and the core, so each change
            // of state has its own motion.
            bac.registerOneMotionAction(ArmBreak, MotionGroupIDList.em3000Chapter3_2_Final_Base.ArmBreak);

            bac.registerOneMotionAction(ArmRecovery, MotionGroupIDList.em3000Chapter3_2_Final_Base.ArmRecovery);

            bac.registerOneMotionAction(CoreBreak, MotionGroupIDList.em3000Chapter3_2_Final_Base.CoreBreak);

            bac.registerOneMotionAction(CoreRecovery, MotionGroupIDList.em3000Chapter3_2_Final_Base.CoreRecovery);

            // Em8000Appear is a different tag from AppearF, AppearR, AppearL and ScissorsAppear,
            // and it binds its own Final_Base group.
            bac.registerOneMotionAction(Em8000Appear, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000Appear);

            bac.registerOneMotionAction(Em8000EngineStop, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000EngineStop);

            bac.registerOneMotionAction(Em8000CuttingCorpsebag, MotionGroupIDList.em3000Chapter3_2_Final_Base.Em8000CuttingCorpsebag);

            // DeadScissors and DeadScissorsLegBreak bind the Dead and DeadLegBreak members of
            // Chapter3_2_Final_Dead. These are the last registrations in the method.
            bac.registerOneMotionAction(DeadScissors, MotionGroupIDList.em3000Chapter3_2_Final_Dead.Dead);

            bac.registerOneMotionAction(DeadScissorsLegBreak, MotionGroupIDList.em3000Chapter3_2_Final_Dead.DeadLegBreak);
        }

        /// <summary>
        /// Each tag field is computed once by MotionDelegate.makeHash on a string equal to the
        /// field's name and cannot change after type initialization. To add a tag, add a field here
        /// and a matching register call above. A field with no register call is a value that this
        /// method never hands to the controller.
        /// </summary>
        public static readonly uint AppearR = MotionDelegate.makeHash("AppearR");
        public static readonly uint AttackKnockB = MotionDelegate.makeHash("AttackKnockB");
        public static readonly uint MidHeadLRun = MotionDelegate.makeHash("MidHeadLRun");
        public static readonly uint ShortPainStream = MotionDelegate.makeHash("ShortPainStream");
        public static readonly uint CoreBreak = MotionDelegate.makeHash("CoreBreak");
        public static readonly uint WalkFire = MotionDelegate.makeHash("WalkFire");
        public static readonly uint MBodyR = MotionDelegate.makeHash("MBodyR");
        public static readonly uint Em8000KneeDownFromR = MotionDelegate.makeHash("Em8000KneeDownFromR");
        public static readonly uint IdleBattle = MotionDelegate.makeHash("IdleBattle");
        public static readonly uint DownAttackScissorsF = MotionDelegate.makeHash("DownAttackScissorsF");
        public static readonly uint StepInThrust = MotionDelegate.makeHash("StepInThrust");
        public static readonly uint ComboScissorsBack = MotionDelegate.makeHash("ComboScissorsBack");
        public static readonly uint TurnAttackF = MotionDelegate.makeHash("TurnAttackF");
        public static readonly uint ShortBlow = MotionDelegate.makeHash("ShortBlow");
        public static readonly uint MidHeadL = MotionDelegate.makeHash("MidHeadL");
        public static readonly uint RunOverRSide = MotionDelegate.makeHash("RunOverRSide");
        public static readonly uint PainStream = MotionDelegate.makeHash("PainStream");
        public static readonly uint Rest2 = MotionDelegate.makeHash("Rest2");
        public static readonly uint TurnForWanderBranchL = MotionDelegate.makeHash("TurnForWanderBranchL");
        public static readonly uint TCommonGrab = MotionDelegate.makeHash("TCommonGrab");
        /// <summary>
        /// Dead is the tag bound to em3000Dead. DeadGarage, DeadRoller and DeadScissors are
        /// separate fields with separate strings.
        /// </summary>
        public static readonly uint Dead = MotionDelegate.makeHash("Dead");
        public static readonly uint AppearF = MotionDelegate.makeHash("AppearF");
        public static readonly uint MidBodyBRun = MotionDelegate.makeHash("MidBodyBRun");
        public static readonly uint DescendStart = MotionDelegate.makeHash("DescendStart");
        public static readonly uint TCutLeg = MotionDelegate.makeHash("TCutLeg");
        public static readonly uint Em8000KneeDownFromL = MotionDelegate.makeHash("Em8000KneeDownFromL");
        /// <summary>
        /// Em8000KneeDownSmall carries no side in its string, yet it is bound to a _Left group.
        /// </summary>
        public static readonly uint Em8000KneeDownSmall = MotionDelegate.makeHash("Em8000KneeDownSmall");
        public static readonly uint TurnForWanderR = MotionDelegate.makeHash("TurnForWanderR");
        public static readonly uint FastTurn = MotionDelegate.makeHash("FastTurn");
        public static readonly uint TNeckSlash = MotionDelegate.makeHash("TNeckSlash");
        /// <summary>
        /// Idle, like IdleBattle, is passed to registerIdleAction, not to a one-motion call.
        /// </summary>
        public static readonly uint Idle = MotionDelegate.makeHash("Idle");
        public static readonly uint AttackRushR = MotionDelegate.makeHash("AttackRushR");
        public static readonly uint Em8000AxeKneeDownFromF = MotionDelegate.makeHash("Em8000AxeKneeDownFromF");
        public static readonly uint Em8000Appear = MotionDelegate.makeHash("Em8000Appear");
        public static readonly uint TStepInSide = MotionDelegate.makeHash("TStepInSide");
        public static readonly uint BreakPlatform = MotionDelegate.makeHash("BreakPlatform");
        public static readonly uint ArmBreak = MotionDelegate.makeHash("ArmBreak");
        public static readonly uint Provoke = MotionDelegate.makeHash("Provoke");
        public static readonly uint CommonKneeDownFromL = MotionDelegate.makeHash("CommonKneeDownFromL");
        public static readonly uint MidHeadFRun = MotionDelegate.makeHash("MidHeadFRun");
        public static readonly uint RearAttackScissorsL = MotionDelegate.makeHash("RearAttackScissorsL");
        public static readonly uint Climax = MotionDelegate.makeHash("Climax");
        public static readonly uint MidHeadRRun = MotionDelegate.makeHash("MidHeadRRun");
        public static readonly uint GetDown = MotionDelegate.makeHash("GetDown");
        public static readonly uint GetWeaponFireAxe = MotionDelegate.makeHash("GetWeaponFireAxe");
        public static readonly uint TZigzag = MotionDelegate.makeHash("TZigzag");
        public static readonly uint TShovelLift = MotionDelegate.makeHash("TShovelLift");
        public static readonly uint TSwingR = MotionDelegate.makeHash("TSwingR");
        public static readonly uint LookWindow = MotionDelegate.makeHash("LookWindow");
        public static readonly uint OpenDoorKick = MotionDelegate.makeHash("OpenDoorKick");
        /// <summary>
        /// The C3B2Final walk tag hashes its full suffixed name, so it stays distinct from
        /// WalkNormal.
        /// </summary>
        public static readonly uint WalkNormalC3B2Final = MotionDelegate.makeHash("WalkNormalC3B2Final");
        public static readonly uint CommonKneeDownFromR = MotionDelegate.makeHash("CommonKneeDownFromR");
        public static readonly uint AttackKnockF = MotionDelegate.makeHash("AttackKnockF");
        public static readonly uint Rest4 = MotionDelegate.makeHash("Rest4");
        public static readonly uint Em8000KneeDownFromB = MotionDelegate.makeHash("Em8000KneeDownFromB");
        public static readonly uint Em8000LegCut = MotionDelegate.makeHash("Em8000LegCut");
        public static readonly uint AppearGetScissors = MotionDelegate.makeHash("AppearGetScissors");
        public static readonly uint TurnAttackR = MotionDelegate.makeHash("TurnAttackR");
        public static readonly uint MidBodyLRun = MotionDelegate.makeHash("MidBodyLRun");
        public static readonly uint SwingB = MotionDelegate.makeHash("SwingB");
        public static readonly uint MBodyL = MotionDelegate.makeHash("MBodyL");
        public static readonly uint Zigzag = MotionDelegate.makeHash("Zigzag");
        public static readonly uint TClimax = MotionDelegate.makeHash("TClimax");
        public static readonly uint TStepInGrab = MotionDelegate.makeHash("TStepInGrab");
        public static readonly uint DamageCancelBlow = MotionDelegate.makeHash("DamageCancelBlow");
        public static readonly uint LSwingL = MotionDelegate.makeHash("LSwingL");
        public static readonly uint WalkStrafeC3B2Final = MotionDelegate.makeHash("WalkStrafeC3B2Final");
        public static readonly uint LSwingR = MotionDelegate.makeHash("LSwingR");
        public static readonly uint SearchEndBranch = MotionDelegate.makeHash("SearchEndBranch");
        /// <summary>
        /// WalkNormal is registered through registerNormalMoveAction with a left and a right group.
        /// </summary>
        public static readonly uint WalkNormal = MotionDelegate.makeHash("WalkNormal");
        public static readonly uint MidHeadB = MotionDelegate.makeHash("MidHeadB");
        public static readonly uint MidLegRC32F = MotionDelegate.makeHash("MidLegRC32F");
        public static readonly uint Rest3 = MotionDelegate.makeHash("Rest3");
        public static readonly uint CommonKneeDownFromF = MotionDelegate.makeHash("CommonKneeDownFromF");
        public static readonly uint RunOverR = MotionDelegate.makeHash("RunOverR");
        public static readonly uint OpenDoorNormal = MotionDelegate.makeHash("OpenDoorNormal");
        /// <summary>
        /// The hash string here is ClimbStart, matching the field, while the group it is bound to
        /// is spelled ClimbState.
        /// </summary>
        public static readonly uint ClimbStart = MotionDelegate.makeHash("ClimbStart");
        public static readonly uint CoreRecovery = MotionDelegate.makeHash("CoreRecovery");
        public static readonly uint Climb = MotionDelegate.makeHash("Climb");
        public static readonly uint ArriveTable = MotionDelegate.makeHash("ArriveTable");
        public static readonly uint SwingR = MotionDelegate.makeHash("SwingR");
        public static readonly uint MHeadL = MotionDelegate.makeHash("MHeadL");
        public static readonly uint StepInStraight = MotionDelegate.makeHash("StepInStraight");
        public static readonly uint MidHeadR = MotionDelegate.makeHash("MidHeadR");
        public static readonly uint SupportSwingCombo = MotionDelegate.makeHash("SupportSwingCombo");
        public static readonly uint TStepInThrust = MotionDelegate.makeHash("TStepInThrust");
        /// <summary>
        /// The field is named ScissorsAppear, but it is bound to the Appear member of
        /// Chapter3_2_Final_Base.
        /// </summary>
        public static readonly uint ScissorsAppear = MotionDelegate.makeHash("ScissorsAppear");
        public static readonly uint RunOverL = MotionDelegate.makeHash("RunOverL");
        public static readonly uint DeadGarage = MotionDelegate.makeHash("DeadGarage");
        public static readonly uint MidHeadBRun = MotionDelegate.makeHash("MidHeadBRun");
        public static readonly uint AppearL = MotionDelegate.makeHash("AppearL");
        public static readonly uint Em8000EngineStop = MotionDelegate.makeHash("Em8000EngineStop");
        public static readonly uint TLSwingR = MotionDelegate.makeHash("TLSwingR");
        /// <summary>
        /// WalkStrafe is the tag for the four-group strafe registration.
        /// </summary>
        public static readonly uint WalkStrafe = MotionDelegate.makeHash("WalkStrafe");
        public static readonly uint MidLegLRun = MotionDelegate.makeHash("MidLegLRun");
        public static readonly uint NeckSlash = MotionDelegate.makeHash("NeckSlash");
        public static readonly uint Em8000KneeDownNoMotionStart = MotionDelegate.makeHash("Em8000KneeDownNoMotionStart");
        public static readonly uint MidBodyF = MotionDelegate.makeHash("MidBodyF");
        public static readonly uint MidBodyFRun = MotionDelegate.makeHash("MidBodyFRun");
        public static readonly uint DownAttackScissorsB = MotionDelegate.makeHash("DownAttackScissorsB");
        public static readonly uint MidBodyR = MotionDelegate.makeHash("MidBodyR");
        public static readonly uint MHeadF = MotionDelegate.makeHash("MHeadF");
        public static readonly uint SwingCombo = MotionDelegate.makeHash("SwingCombo");
        public static readonly uint RestWarCry = MotionDelegate.makeHash("RestWarCry");
        public static readonly uint RearAttackScissorsR = MotionDelegate.makeHash("RearAttackScissorsR");
        public static readonly uint CutLeg = MotionDelegate.makeHash("CutLeg");
        public static readonly uint Rest6 = MotionDelegate.makeHash("Rest6");
        public static readonly uint ArmRecovery = MotionDelegate.makeHash("ArmRecovery");
        public static readonly uint TSwingL = MotionDelegate.makeHash("TSwingL");
        public static readonly uint LSwingDown = MotionDelegate.makeHash("LSwingDown");
        public static readonly uint MidHeadFR = MotionDelegate.makeHash("MidHeadFR");
        public static readonly uint TSwingDown = MotionDelegate.makeHash("TSwingDown");
        public static readonly uint Em8000KneeDownFromF = MotionDelegate.makeHash("Em8000KneeDownFromF");
        public static readonly uint ZeroAttackScissors = MotionDelegate.makeHash("ZeroAttackScissors");
        public static readonly uint SearchEndRest1 = MotionDelegate.makeHash("SearchEndRest1");
        public static readonly uint TurnForWanderL = MotionDelegate.makeHash("TurnForWanderL");
        public static readonly uint CrazySwing = MotionDelegate.makeHash("CrazySwing");
        public static readonly uint Em8000AxeKneeDownFromL = MotionDelegate.makeHash("Em8000AxeKneeDownFromL");
        public static readonly uint Em8000AxeKneeDownFromR = MotionDelegate.makeHash("Em8000AxeKneeDownFromR");
        public static readonly uint StepInGrab = MotionDelegate.makeHash("StepInGrab");
        public static readonly uint DeadScissors = MotionDelegate.makeHash("DeadScissors");
        public static readonly uint Em8000AxeKneeDownFromB = MotionDelegate.makeHash("Em8000AxeKneeDownFromB");
        public static readonly uint DeadRoller = MotionDelegate.makeHash("DeadRoller");
        public static readonly uint MidBodyRRun = MotionDelegate.makeHash("MidBodyRRun");
        public static readonly uint MBodyB = MotionDelegate.makeHash("MBodyB");
        public static readonly uint TStepInStraight = MotionDelegate.makeHash("TStepInStraight");
        public static readonly uint TurnAttackB = MotionDelegate.makeHash("TurnAttackB");
        public static readonly uint MidBodyL = MotionDelegate.makeHash("MidBodyL");
        public static readonly uint MidLegR = MotionDelegate.makeHash("MidLegR");
        public static readonly uint RunOverLSide = MotionDelegate.makeHash("RunOverLSide");
        public static readonly uint StepBack = MotionDelegate.makeHash("StepBack");
        public static readonly uint Descend = MotionDelegate.makeHash("Descend");
        public static readonly uint SwingL = MotionDelegate.makeHash("SwingL");
        public static readonly uint TLSwingDown = MotionDelegate.makeHash("TLSwingDown");
        public static readonly uint MidBodyB = MotionDelegate.makeHash("MidBodyB");
        public static readonly uint ShovelLift = MotionDelegate.makeHash("ShovelLift");
        public static readonly uint AttackRushB = MotionDelegate.makeHash("AttackRushB");
        public static readonly uint MidLegLC32F = MotionDelegate.makeHash("MidLegLC32F");
        public static readonly uint TurnForWanderBranchR = MotionDelegate.makeHash("TurnForWanderBranchR");
        public static readonly uint AttackRushL = MotionDelegate.makeHash("AttackRushL");
        public static readonly uint MidHeadF = MotionDelegate.makeHash("MidHeadF");
        public static readonly uint TSwingCombo = MotionDelegate.makeHash("TSwingCombo");
        public static readonly uint MidLegL = MotionDelegate.makeHash("MidLegL");
        public static readonly uint StepInSide = MotionDelegate.makeHash("StepInSide");
        public static readonly uint CommonKneeDownFromB = MotionDelegate.makeHash("CommonKneeDownFromB");
        public static readonly uint Branch = MotionDelegate.makeHash("Branch");
        public static readonly uint CommonGrab = MotionDelegate.makeHash("CommonGrab");
        public static readonly uint DashBlowScissors = MotionDelegate.makeHash("DashBlowScissors");
        public static readonly uint PivotTurn = MotionDelegate.makeHash("PivotTurn");
        public static readonly uint MHeadR = MotionDelegate.makeHash("MHeadR");
        public static readonly uint Rest1 = MotionDelegate.makeHash("Rest1");
        public static readonly uint Em8000PropsBreakSwing = MotionDelegate.makeHash("Em8000PropsBreakSwing");
        /// <summary>
        /// Em8000AxeKneeDownSmall, like Em8000KneeDownSmall, is bound only to a _Left group.
        /// </summary>
        public static readonly uint Em8000AxeKneeDownSmall = MotionDelegate.makeHash("Em8000AxeKneeDownSmall");
        public static readonly uint ComboScissors = MotionDelegate.makeHash("ComboScissors");
        public static readonly uint TurnForGetIntoCar = MotionDelegate.makeHash("TurnForGetIntoCar");
        public static readonly uint BranchC3B2Final = MotionDelegate.makeHash("BranchC3B2Final");
        public static readonly uint Rest5 = MotionDelegate.makeHash("Rest5");
        public static readonly uint AttackScissorsDash = MotionDelegate.makeHash("AttackScissorsDash");
        public static readonly uint MidHeadFL = MotionDelegate.makeHash("MidHeadFL");
        public static readonly uint SwingDown = MotionDelegate.makeHash("SwingDown");
        public static readonly uint MidLegRRun = MotionDelegate.makeHash("MidLegRRun");
        public static readonly uint TurnAttackScissors = MotionDelegate.makeHash("TurnAttackScissors");
        public static readonly uint TurnAttackL = MotionDelegate.makeHash("TurnAttackL");
        public static readonly uint Em8000PropsBreakBlow = MotionDelegate.makeHash("Em8000PropsBreakBlow");
        public static readonly uint PunchL = MotionDelegate.makeHash("PunchL");
        /// <summary>
        /// Em8000WalkArmLost is one of the normal-move tags, so it carries two groups.
        /// </summary>
        public static readonly uint Em8000WalkArmLost = MotionDelegate.makeHash("Em8000WalkArmLost");
        public static readonly uint MBodyF = MotionDelegate.makeHash("MBodyF");
        public static readonly uint AttackRushF = MotionDelegate.makeHash("AttackRushF");
        public static readonly uint Em8000CuttingCorpsebag = MotionDelegate.makeHash("Em8000CuttingCorpsebag");
        public static readonly uint Em8000ZeroFrontBack = MotionDelegate.makeHash("Em8000ZeroFrontBack");
        public static readonly uint DeadScissorsLegBreak = MotionDelegate.makeHash("DeadScissorsLegBreak");
        public static readonly uint ZeroFrontBlow = MotionDelegate.makeHash("ZeroFrontBlow");
        /// <summary>
        /// MHeadB, the last field, is already set when registerToBasicAnimationController reads it.
        /// The runtime runs all static field initializers before any static field of the type is
        /// first accessed.
        /// </summary>
        public static readonly uint MHeadB = MotionDelegate.makeHash("MHeadB");
    }
}
