/*
 * Tracks whether each Em8000 body part is lost and recovering, using one ProcessLostGroup per scar
 * part built from rank-dependent parameters. Shotgun or saw damage reaches a process through the
 * resist part that was hit. Every late update advances each process and sends the event it returns
 * to callbacks that other code registers per scar part. The scar controller's full-recovery event
 * is passed on to the matching process. All process collections and callback maps are shared
 * between these paths under LockObj.
 */
using app.Collision;
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using via.hid;
using static via.io;
using static via.os;
using via.render;
using via.wwise;

namespace app.Em8000.Lost
{
    public class Em8000LostController : DoomsUpdater
    {
        
        //ショットガンID
        private static readonly List<WeaponID> ShotgunIDList = new List<WeaponID>()
        {
            WeaponID.ShotGun,
            WeaponID.Shotgun_DB,
            WeaponID.Shotgun_M37,
            WeaponID.Shotgun_M37S
        };
        //チェンソーID
        private static readonly List<WeaponID> SawIDList = new List<WeaponID>()
        {
            WeaponID.CircularSaw,
            WeaponID.ChainSaw,
        };
        
        /// <summary>
        /// Used by forceGroupRecovery to pick which processes to recover; None recovers nothing.
        /// </summary>
        public enum Group
        {
            None,

            Head,
            Arm,
            Leg,
        }
        
        private Em8000ScarController ScarController = null;
        private EnemyRankManager EnemyRankManager = null;

        /// <summary>
        /// Holds one process per parameter entry, in parameter order; replaced as a whole only by a
        /// successful setupReadParameter.
        /// </summary>
        private List<ProcessLostGroup> ProcessList = new List<ProcessLostGroup>();
        /// <summary>
        /// Each resist part maps to one process, though one process may own several resist parts.
        /// </summary>
        private Dictionary<EnemyResistParameter.EnemyResistParts, ProcessLostGroup> DictPartsProcess = new Dictionary<EnemyResistParameter.EnemyResistParts, ProcessLostGroup>();
        /// <summary>
        /// One process per scar part type; a duplicate type in the parameters throws from
        /// Dictionary.Add during setup.
        /// </summary>
        private Dictionary<Em8000ScarController.PartType, ProcessLostGroup> DictScarPartProcess = new Dictionary<Em8000ScarController.PartType, ProcessLostGroup>();

        /// <summary>
        /// False when the scar controller is missing or the parameters cannot be read, leaving
        /// every process list empty.
        /// </summary>
        private bool IsSuccessSetup = false;

        private ProcessLostGroup ProcessHead = null;
        /// <summary>
        /// A process appears here once per resist part it owns, so a process with two parts is
        /// listed twice, and a process with no parts is in no group.
        /// </summary>
        private List<ProcessLostGroup> ProcessArmList = new List<ProcessLostGroup>();
        private List<ProcessLostGroup> ProcessLegList = new List<ProcessLostGroup>();

        /// <summary>
        /// Keyed by process instance, so handlers only attach to processes that exist when they are
        /// registered; registering before setup has run finds an empty ProcessList and adds
        /// nothing.
        /// </summary>
        private Dictionary<ProcessLostGroup, Action<ProcessLostGroup>> DictProcessLostAction = new Dictionary<ProcessLostGroup, Action<ProcessLostGroup>>();
        private Dictionary<ProcessLostGroup, Action<ProcessLostGroup>> DictProcessRecoveryStartAction = new Dictionary<ProcessLostGroup, Action<ProcessLostGroup>>();
        private Dictionary<ProcessLostGroup, Action<ProcessLostGroup>> DictProcessRecoveryCompleteAction = new Dictionary<ProcessLostGroup, Action<ProcessLostGroup>>();
        private Dictionary<ProcessLostGroup, Action<ProcessLostGroup>> DictProcessInvincibleCompleteAction = new Dictionary<ProcessLostGroup, Action<ProcessLostGroup>>();

        [IgnoreDataMember]
        [DisplayName("ProcessList")]
        private List<ProcessLostGroup> Debug_ProcessList { get { return ProcessList; } }

        [DataMember]
        private bool IsDebug = false;
        [DataMember]
        private Em8000LostParameterDataHolder MyLostParameterDataHolder = null;
        
        /// <summary>
        /// Rank is recomputed on every access: the rank manager first, then the game manager's
        /// rank, else 0, so with neither present rank 0's parameters are used.
        /// </summary>
        private Em8000LostParameterData currentParameter {
            get {
                int rank = EnemyRankManager != null ? EnemyRankManager.currentRank :
                        SingletonBehavior<GameManager>.Instance != null ? SingletonBehavior<GameManager>.Instance.getGameRank() : 0;

                if (MyLostParameterDataHolder == null)
                {
                    return null;
                }
                else
                {
                    return MyLostParameterDataHolder.currentParameter(rank);
                }
            }
        }

        private object LockObj = new object();

        /// <summary>
        /// False when the parameters define no head process.
        /// </summary>
        public bool IsLostHead
        {
            get {
                lock (LockObj)
                {
                    return ProcessHead != null ? ProcessHead.IsLost : false;
                }
            }
        }

        /// <summary>
        /// True if any arm process is lost; an empty arm list gives false.
        /// </summary>
        public bool IsLostArm
        {
            get
            {
                lock (LockObj)
                {
                    foreach (var process in ProcessArmList)
                    {
                        if (process.IsLost)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// True if any leg process is lost; an empty leg list gives false.
        /// </summary>
        public bool IsLostLeg
        {
            get
            {
                lock (LockObj)
                {
                    foreach (var process in ProcessLegList)
                    {
                        if (process.IsLost)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
        }


        protected override void doStart()
        {
            base.doStart();

            IsSuccessSetup = setup();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // Callbacks run while LockObj is held; because C# locks are re-entrant, a callback on
            // this thread can still call back into this controller.
            lock (LockObj)
            {
                foreach(var process in ProcessList)
                {
                    // update is called once per process each frame and returns at most one event,
                    // so each process fires at most one callback per frame.
                    switch (process.update())
                    {
                        case ProcessLostGroup.Event.Lost:
                            if(DictProcessLostAction.ContainsKey(process) && DictProcessLostAction[process] != null)
                            {
                                DictProcessLostAction[process](process);
                            }
                            break;
                        case ProcessLostGroup.Event.RecoveryStart:
                            if(DictProcessRecoveryStartAction.ContainsKey(process) && DictProcessRecoveryStartAction[process] != null)
                            {
                                DictProcessRecoveryStartAction[process](process);
                            }
                            break;
                        case ProcessLostGroup.Event.RecoveryComplete:
                            if (DictProcessRecoveryCompleteAction.ContainsKey(process) && DictProcessRecoveryCompleteAction[process] != null)
                            {
                                DictProcessRecoveryCompleteAction[process](process);
                            }
                            break;
                        case ProcessLostGroup.Event.InvincibleComplete:
                            if(DictProcessInvincibleCompleteAction.ContainsKey(process) && DictProcessInvincibleCompleteAction[process] != null)
                            {
                                DictProcessInvincibleCompleteAction[process](process);
                            }
                            break;
                        case ProcessLostGroup.Event.None:
                            break;
                    }

                   
                }
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            lock(LockObj)
            {
                // Keys are copied first so the dictionary is not written while its key collection
                // is being enumerated; entries are set to null rather than removed, and the null
                // checks in doLateUpdate then skip them.
                var lostActionKeyList = new List<ProcessLostGroup>(DictProcessLostAction.Keys);
                foreach (var key in lostActionKeyList)
                {
                    DictProcessLostAction[key] = null;
                }

                var startActionKeyList = new List<ProcessLostGroup>(DictProcessRecoveryStartAction.Keys);
                foreach (var key in startActionKeyList)
                {
                    DictProcessRecoveryStartAction[key] = null;
                }
            }

            // Unsubscribes the handler added in setup so the scar controller stops calling into
            // this object.
            if (ScarController != null)
            {
                ScarController.OnRecoverCompletely -= handlerOnScarRecoverCompletely;
            }
        }

        public bool requestDamage(HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            lock (LockObj)
            {
                // The weapon is read from the attacker's right hand, so the attacker must carry an
                // EquipManager.
                var equip = damageInfo.attackOwner.getComponent<EquipManager>();
                if (null == equip)
                {
                    via.debug.errorLine("can't find equip !!");
                    return false;
                }

                // ショットガンかチェンソーじゃなかったら
                if (!ShotgunIDList.Contains(equip.equipWeaponIdRight) && !SawIDList.Contains(equip.equipWeaponIdRight))
                {
                    //何もしない
                    return false;
                }

                // A resist part with no configured process is ignored and reports false.
                if (!DictPartsProcess.ContainsKey(resultSet.resistParts))
                {
                    return false;
                }

                var process = DictPartsProcess[resultSet.resistParts];

                // Damage is applied for every part, but only a leg process passes on the result;
                // for example, a shotgun hit on a resist part mapped to LeftArm lowers that
                // process's HP and still returns false.
                var result = process.giveDamage(damageInfo.Damage);
                switch (process.ScarPartType)
                {
                    case Em8000ScarController.PartType.LeftLeg:
                    case Em8000ScarController.PartType.RightLeg:
                        return result;
                    case Em8000ScarController.PartType.Head:
                    case Em8000ScarController.PartType.LeftArm:
                    case Em8000ScarController.PartType.RightArm:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The Head case needs a head process to be configured, because ProcessHead is dereferenced
        /// without a check.
        /// </summary>
        public void forceGroupRecovery(Group group)
        {
            lock (LockObj)
            {
                switch (group)
                {
                    case Group.Head:
                        ProcessHead.forceRecovery();
                        break;
                    case Group.Arm:
                        // A process that owns several resist parts appears that many times in the
                        // list, so it gets forceRecovery more than once.
                        ProcessArmList.ForEach(process => process.forceRecovery());
                        break;
                    case Group.Leg:
                        ProcessLegList.ForEach(process => process.forceRecovery());
                        break;
                }
            }
        }

        /// <summary>
        /// Handlers are combined with the delegate + operator, so every registration stays attached
        /// and fires in the order added; adding the same handler twice makes it fire twice.
        /// </summary>
        public void addHandlerLost(Em8000ScarController.PartType scarPartType, Action<ProcessLostGroup> handler)
        {
            lock (LockObj)
            {
                foreach (var process in ProcessList)
                {
                    if (process.ScarPartType != scarPartType)
                    {
                        continue;
                    }

                    if (DictProcessLostAction.ContainsKey(process))
                    {
                        var tempAction = DictProcessLostAction[process];
                        tempAction = tempAction + handler;
                        DictProcessLostAction[process] = tempAction;
                    }
                    else
                    {
                        DictProcessLostAction.Add(process, handler);
                    }
                }
            }
        }

        /// <summary>
        /// Works like addHandlerLost, but for the RecoveryStart event.
        /// </summary>
        public void addHandlerRecoveryStart(Em8000ScarController.PartType scarPartType, Action<ProcessLostGroup> handler)
        {
            lock (LockObj)
            {
                foreach (var process in ProcessList)
                {
                    if (process.ScarPartType != scarPartType)
                    {
                        continue;
                    }

                    if (DictProcessRecoveryStartAction.ContainsKey(process))
                    {
                        var tempAction = DictProcessRecoveryStartAction[process];
                        tempAction = tempAction + handler;
                        DictProcessRecoveryStartAction[process] = tempAction;
                    }
                    else
                    {
                        DictProcessRecoveryStartAction.Add(process, handler);
                    }
                }
            }
        }

        /// <summary>
        /// Works like addHandlerLost, but for the RecoveryComplete event.
        /// </summary>
        public void addHandlerRecoveryComplete(Em8000ScarController.PartType scarPartType, Action<ProcessLostGroup> handler)
        {
            lock (LockObj)
            {
                foreach (var process in ProcessList)
                {
                    if (process.ScarPartType != scarPartType)
                    {
                        continue;
                    }

                    if (DictProcessRecoveryCompleteAction.ContainsKey(process))
                    {
                        var tempAction = DictProcessRecoveryCompleteAction[process];
                        tempAction = tempAction + handler;
                        DictProcessRecoveryCompleteAction[process] = tempAction;
                    }
                    else
                    {
                        DictProcessRecoveryCompleteAction.Add(process, handler);
                    }
                }
            }
        }

        /// <summary>
        /// Works like addHandlerLost, but for the InvincibleComplete event.
        /// </summary>
        public void addHandlerInvincibleComplete(Em8000ScarController.PartType scarPartType, Action<ProcessLostGroup> handler)
        {
            lock(LockObj)
            {
                foreach (var process in ProcessList)
                {
                    if (process.ScarPartType != scarPartType)
                    {
                        continue;
                    }

                    if (DictProcessInvincibleCompleteAction.ContainsKey(process))
                    {
                        var tempAction = DictProcessInvincibleCompleteAction[process];
                        tempAction = tempAction + handler;
                        DictProcessInvincibleCompleteAction[process] = tempAction;
                    }
                    else
                    {
                        DictProcessInvincibleCompleteAction.Add(process, handler);
                    }
                }
            }
        }

        /// <summary>
        /// An unconfigured part type reports false.
        /// </summary>
        public bool isLostPart(Em8000ScarController.PartType scarPartType)
        {
            lock (LockObj)
            {
                return DictScarPartProcess.ContainsKey(scarPartType) ? DictScarPartProcess[scarPartType].IsLost : false;
            }
        }

        public bool isWaitRecoveryComplete(Em8000ScarController.PartType scarPartType)
        {
            lock(LockObj)
            {
                return DictScarPartProcess.ContainsKey(scarPartType) ? DictScarPartProcess[scarPartType].IsWaitRecoveryComplete : false;
            }   
        }

        /// <summary>
        /// True as soon as one listed part is waiting for recovery to complete; an empty array
        /// gives false. The nested call locks LockObj again, which works because the lock is
        /// re-entrant.
        /// </summary>
        public bool isWaitRecoveryCompleteLeast(Em8000ScarController.PartType[] scarPartTypeArray)
        {
            lock(LockObj)
            {
                foreach (var scarPartType in scarPartTypeArray)
                {
                    if (isWaitRecoveryComplete(scarPartType))
                    {
                        return true;
                    }
                }

                return false;
            } 
        }

        /// <summary>
        /// Only the first process with a matching part type is paused; the lookup is by scar part
        /// type, not by resist part.
        /// </summary>
        public void setPause(Em8000ScarController.PartType partType, bool isPause)
        {
            foreach (var process in ProcessList)
            {
                if (process.ScarPartType == partType)
                {
                    process.setPause(isPause);
                    break;
                }
            }
        }

        /// <summary>
        /// The rank manager is optional because currentParameter can fall back to the game rank,
        /// but the scar controller is required.
        /// </summary>
        private bool setup()
        {
            EnemyRankManager = base.GameObject.getComponent<EnemyRankManager>();

            ScarController = base.GameObject.getComponent<Em8000ScarController>();
            if (ScarController == null)
            {
                return false;
            }

            // The subscription is made before the parameters are read, so it stays in place even
            // when reading fails.
            ScarController.OnRecoverCompletely += handlerOnScarRecoverCompletely;

            return setupReadParameter();
        }

        /// <summary>
        /// Everything is built into locals and copied to the fields only at the end, so any failure
        /// leaves the previous, initially empty, collections untouched.
        /// </summary>
        private bool setupReadParameter()
        {
            lock (LockObj)
            {
                if (MyLostParameterDataHolder == null)
                {
                    return false;
                }

                // Each access to currentParameter looks up the rank again; the loop below reads it
                // a second time.
                if (currentParameter == null)
                {
                    return false;
                }

                var partsList = new List<EnemyResistParameter.EnemyResistParts>();
                var processList = new List<ProcessLostGroup>();
                var DictPartsProcess = new Dictionary<EnemyResistParameter.EnemyResistParts, ProcessLostGroup>();
                var DictScarPartProcess = new Dictionary<Em8000ScarController.PartType, ProcessLostGroup>();
                ProcessLostGroup newProcessHead = null;
                var newProcessArmList = new List<ProcessLostGroup>();
                var newProcessLegList = new List<ProcessLostGroup>();

                foreach (var parameter in currentParameter.ParameterList)
                {
                    var partsList2 = parameter.getPartsList();
                    var process = new ProcessLostGroup(
                        parameter.ScarPartType,
                        parameter.InitHP,
                        parameter.RecoveryTime,
                        parameter.InvincibleTime,
                        parameter.RegeneratePerSec,
                        parameter.IgnoreRegenerateTime,
                        parameter.DebugJointName);

                    processList.Add(process);

                    DictScarPartProcess.Add(process.ScarPartType, process);

                    // A resist part claimed twice, whether by the same entry or a different one,
                    // aborts setup and returns false.
                    foreach (var parts in partsList2)
                    {
                        if (partsList.Contains(parts))
                        {
                            return false;
                        }

                        partsList.Add(parts);
                        DictPartsProcess.Add(parts, process);


                        // Grouping runs once per resist part, which is why a process is added to
                        // the arm or leg list once for each part it owns.
                        if (process.ScarPartType == Em8000ScarController.PartType.LeftArm || process.ScarPartType == Em8000ScarController.PartType.RightArm)
                        {
                            newProcessArmList.Add(process);
                        }
                        else if (process.ScarPartType == Em8000ScarController.PartType.LeftLeg || process.ScarPartType == Em8000ScarController.PartType.RightLeg)
                        {
                            newProcessLegList.Add(process);
                        }
                        else if (process.ScarPartType == Em8000ScarController.PartType.Head)
                        {
                            newProcessHead = process;
                        }
                    }
                }

                // Committing the new collections together keeps the lookups consistent with
                // ProcessList.
                ProcessList = processList;
                this.DictPartsProcess = DictPartsProcess;
                this.DictScarPartProcess = DictScarPartProcess;

                ProcessHead = newProcessHead;
                ProcessArmList = newProcessArmList;
                ProcessLegList = newProcessLegList;

                return true;
            }
        }

        /// <summary>
        /// Forwards the scar controller's full-recovery notice to the matching process, and ignores
        /// part types that have no process.
        /// </summary>
        private void handlerOnScarRecoverCompletely(Em8000ScarController.PartType partType)
        {
            if(!DictScarPartProcess.ContainsKey(partType))
            {
                return;
            }

            DictScarPartProcess[partType].onScarRecoverCompletely();
        }

    }
}
