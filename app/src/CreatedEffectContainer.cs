/*
 * Tracks the effect players created for each provider data and handles the end of their life:
 * fading or stopping one data or all of them, killing and destroying their objects, and reporting
 * progress. A constructor fills CreatedEffects through addEffect, gathers sphere holders from the
 * player objects, and then calls endSetupCommon, which creates FinishedList; the finish and kill
 * methods need that list. FinishedList records each data already finished or killed, and
 * IsFinishedEmitting latches true once it holds every key or after finishAll or killAll.
 * onDestroyForEffectSystem applies the action each data declares when its provider is destroyed,
 * and getSimpleContainer hands out a narrower view of the same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.effect;
using via.wwise;

namespace app
{
    /// <summary>
    /// 生成済みエフェクト
    /// </summary>
    public class CreatedEffectContainer : ISimpleEffectContainer
    {
        /// <summary>
        /// One key can gather players from several addEffect calls; a key whose objects have no
        /// EffectPlayer ends up with an empty list.
        /// </summary>
        private Dictionary<ProviderData, List<EffectPlayer>> CreatedEffects = new Dictionary<ProviderData, List<EffectPlayer>>();

        /// <summary>
        /// Set only by killAll; once true, isFinished reports true and killForEPV returns at once.
        /// </summary>
        private bool IsFinishedFromKillAll = false;
        /// <summary>
        /// Set by finishAll, by killAll, or when every key is in FinishedList; once true, finish
        /// calls do nothing and the emitting checks return true at once.
        /// </summary>
        private bool IsFinishedEmitting = false;

        /// <summary>
        /// Supplies the WwiseContainer used to stop sounds and is the object tested by parent
        /// checkers; killAll sets it to null.
        /// </summary>
        private GameObject Creator;

        private List<EffectParentChecker> ParentCheckers = new List<EffectParentChecker>();

        /// <summary>
        /// Stays null until endSetupCommon runs; each data appears in it at most once because every
        /// add is guarded by a Contains check.
        /// </summary>
        private List<ProviderData> FinishedList;

        private List<EffectSphereHolder> SphereHolders = new List<EffectSphereHolder>();

        /// <summary>
        /// Apart from kill-all, this is true only when every non-null player has stopped playing
        /// and is in the Error state; a player in any other state keeps it false. A container with
        /// no players counts as finished.
        /// </summary>
        public bool isFinished
        {
            get
            {
                if (IsFinishedFromKillAll)
                {
                    return true;
                }

                foreach (var players in CreatedEffects.Values)
                {
                    foreach (var player in players)
                    {
                        if (player == null)
                        {
                            continue;
                        }

                        if (player.Action == PlayerAction.Play)
                        {
                            return false;
                        }

                        if (player.State != PlayerState.Error)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Unlike isFinished, this also accepts players in the Save or Malformed state, through
        /// isPlayersFinishedEmitting; the list of every key must pass.
        /// </summary>
        public bool isFinishedEmitting
        {
            get
            {
                if (IsFinishedEmitting)
                {
                    return true;
                }

                foreach (var players in CreatedEffects.Values)
                {
                    if (!isPlayersFinishedEmitting(players))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Adds up the capacity of each valid holder. For example, valid holders with 3 and 5
        /// records and an invalid one with 4 give 8.
        /// </summary>
        public uint maxEffectSphereNum
        {
            get
            {
                uint sphereNum = 0;

                foreach (var holder in SphereHolders)
                {
                    if (!holder.Valid)
                    {
                        continue;
                    }

                    sphereNum += holder.maxSphereNum;
                }

                return sphereNum;
            }
        }

        /// <summary>
        /// Lazy: validity is checked each time the sequence is enumerated, so a holder that has
        /// since become invalid is skipped.
        /// </summary>
        public IEnumerable<EffectSphereHolder.SphereInfo> effectSpheres
        {
            get
            {
                foreach(var holder in SphereHolders)
                {
                    if (!holder.Valid)
                    {
                        continue;
                    }

                    foreach(var sphere in holder.Spheres)
                    {
                        yield return sphere;
                    }
                }
            }
        }

        /// <summary>
        /// eachSec0 records that at least one non-null player was seen, so an empty container gives
        /// false; any player whose Action is not Play also gives false.
        /// </summary>
        public bool isBeforeStart
        {
            get
            {
                bool eachSec0 = false;

                foreach (var players in CreatedEffects.Values)
                {
                    foreach (var player in players)
                    {
                        if (player == null)
                        {
                            continue;
                        }

                        eachSec0 = true;
                        if (player.Action != PlayerAction.Play)
                        {
                            return false;
                        }
                    }
                }

                return eachSec0;
            }
        }

        /// <summary>
        /// The order matters: players are added before spheres are collected, and endSetupCommon
        /// runs last so FinishedList is sized to the final key count. A null createdObjects leaves
        /// the container empty but still usable.
        /// </summary>
        public CreatedEffectContainer(GameObject creator, Dictionary<ProviderData, GameObject[]> createdObjects, List<EffectParentChecker> parentCheckers)
        {
            beginSetupCommon(creator);

            if (createdObjects != null)
            {
                foreach (var pair in createdObjects)
                {
                    addEffect(pair.Key, pair.Value);
                }

                collectEffectSphere();
            }

            if(parentCheckers != null)
            {
                ParentCheckers.AddRange(parentCheckers);
            }

            endSetupCommon();
        }

        /// <summary>
        /// Single-data form that follows the same setup order as the dictionary constructor.
        /// </summary>
        public CreatedEffectContainer(GameObject creator, ProviderData data, GameObject[] createdObjects, EffectParentChecker parentChecker)
        {
            beginSetupCommon(creator);

            if (createdObjects != null)
            {
                addEffect(data, createdObjects);
                collectEffectSphere();
            }

            if(parentChecker != null)
            {
                ParentCheckers.Add(parentChecker);
            }

            endSetupCommon();
        }

        /// <summary>
        /// Fades or stops each data that is not yet in FinishedList but does not add it there; the
        /// latched flag alone marks completion, so a second call returns at once.
        /// </summary>
        public void finishAll()
        {
            if (IsFinishedEmitting)
            {
                return;
            }

            foreach (var pair in CreatedEffects)
            {
                finishInternal(pair.Key, pair.Value);
            }

            IsFinishedEmitting = true;
        }

        /// <summary>
        /// Stops and destroys every player and each parent checker's object, then empties all
        /// state; a repeat call finds empty collections and only sets the flags again.
        /// </summary>
        public void killAll()
        {
            // Runs before the flags are set, so killInternal can still stop the sound of any data
            // that was not finished earlier.
            foreach (var pair in CreatedEffects)
            {
                killInternal(pair.Key, pair.Value);
            }

            IsFinishedFromKillAll = true;
            IsFinishedEmitting = true;

            CreatedEffects.Clear();
            Creator = null;
            FinishedList.Clear();

            foreach (var checker in ParentCheckers)
            {
                GameObject.destroy(checker.GameObject);
            }
            ParentCheckers.Clear();
        }

        /// <summary>
        /// Skips data that is already finished or unknown. After each finish the list count is
        /// compared with the key count; for example, with 2 keys, finishing both gives 2 == 2 and
        /// latches IsFinishedEmitting.
        /// </summary>
        public void finishForEPV(ProviderData data)
        {
            if (IsFinishedEmitting)
            {
                return;
            }

            if (FinishedList.Contains(data))
            {
                return;
            }

            var players = getPlayers(data);
            if (players == null)
            {
                return;
            }

            finishInternal(data, players);

            FinishedList.Add(data);

            if (FinishedList.Count == CreatedEffects.Count)
            {
                IsFinishedEmitting = true;
            }
        }

        /// <summary>
        /// Unlike finishForEPV, this still acts on data that was already finished, so an effect
        /// that faded out can be destroyed; the Contains check keeps a key from being counted
        /// twice.
        /// </summary>
        public void killForEPV(ProviderData data)
        {
            if (IsFinishedFromKillAll)
            {
                return;
            }

            var players = getPlayers(data);
            if (players == null)
            {
                return;
            }

            killInternal(data, players);

            if (!FinishedList.Contains(data))
            {
                FinishedList.Add(data);
            }

            if (FinishedList.Count == CreatedEffects.Count)
            {
                IsFinishedEmitting = true;
            }
        }

        /// <summary>
        /// Passes each player of one data to the handler in list order; unknown data does nothing.
        /// </summary>
        public void doSomethingRelevantToDataForEffectSystem(ProviderData data, Action<EffectPlayer> handler)
        {
            var players = getPlayers(data);
            if (players == null)
            {
                return;
            }

            foreach(var player in players)
            {
                handler(player);
            }
        }

        /// <summary>
        /// Gives one position per key, read from the object of its first player; keys with empty
        /// lists are skipped, so the array can be shorter than the key count.
        /// </summary>
        public vec3[] getPositionForEPV()
        {
            List<vec3> list = new List<vec3>();

            foreach(var players in CreatedEffects.Values)
            {
                if (players == null)
                {
                    continue;
                }

                if (players.Count == 0)
                {
                    continue;
                }

                list.Add(players[0].GameObject.Transform.Position);
            }

            return list.ToArray();
        }

        /// <summary>
        /// When the material maps to no group name, a red "No Material!" label is drawn once at the
        /// first player found, and grouping is turned on for every player without adding any names;
        /// otherwise the mapped name is added as a group.
        /// </summary>
        public void setMaterialForEPV(uint materialId)
        {
            var name = EffectHelper.material2Group.getGroupName(materialId);
            if (string.IsNullOrEmpty(name))
            {
                bool isDispedDebugDrawText = false;

                foreach (var players in CreatedEffects.Values)
                {
                    if(!isDispedDebugDrawText && players != null && players.Count > 0)
                    {
                        EffectHelper.debugDraw.drawString("No Material!", players[0].GameObject.Transform.Position, new Size(9, 18), Color.Red, 3);
                        isDispedDebugDrawText = true;
                    }

                    players.ForEach((player) => { player.GroupEnabled = true; });
                }

                return;
            }

            addGroups(name);
        }

        /// <summary>
        /// First counts the names that are not blank, so a call with only blank names changes
        /// nothing. Otherwise grouping is turned on for every player and only the names it lacks
        /// are appended. For example, input ["a", " ", "b"] on a player that already has "b"
        /// appends only "a".
        /// </summary>
        public void addGroups(params string[] groupNames)
        {
            uint validGroupNum = 0;
            foreach (var name in groupNames)
            {
                if (string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                validGroupNum++;
            }

            if(validGroupNum == 0)
            {
                return;
            }

            foreach (var players in CreatedEffects.Values)
            {
                foreach (var player in players)
                {
                    player.GroupEnabled = true;

                    // Holds the input names not yet on this player; they are appended after the
                    // scan, so the comparison runs over the player's names before any are added. A
                    // name repeated in the input is appended once per repeat.
                    List<string> alreadyExistsInPlayer = new List<string>();

                    var names = player.GroupNames;
                    foreach (var inp in groupNames)
                    {
                        if (string.IsNullOrWhiteSpace(inp))
                        {
                            continue;
                        }

                        bool isAlreadyExistsInPlayer = false;
                        foreach (var g in names)
                        {
                            if (inp == g.Name)
                            {
                                isAlreadyExistsInPlayer = true;
                                break;
                            }
                        }

                        if (!isAlreadyExistsInPlayer)
                        {
                            alreadyExistsInPlayer.Add(inp);
                        }
                    }

                    foreach(var add in alreadyExistsInPlayer)
                    {
                        var gn = new GroupName();
                        gn.Name = add;
                        names.Add(gn);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for the latched flag, a data already listed, or unknown data; otherwise it
        /// checks that data's players.
        /// </summary>
        public bool isFinishedEmittingForEPV(ProviderData data)
        {
            if (IsFinishedEmitting)
            {
                return true;
            }

            if (FinishedList.Contains(data))
            {
                return true;
            }

            var players = getPlayers(data);
            if (players == null)
            {
                return true;
            }

            return isPlayersFinishedEmitting(players);
        }

        /// <summary>
        /// Per-data form of isBeforeStart: unknown data, or a list with no non-null players, gives
        /// false.
        /// </summary>
        public bool isBeforeStartForEPV(ProviderData data)
        {
            var players = getPlayers(data);
            if (players == null)
            {
                return false;
            }

            bool eachEmitSec0 = false;
            foreach (var player in players)
            {
                if (player == null)
                {
                    continue;
                }

                eachEmitSec0 = true;
                if (player.Action != PlayerAction.Play)
                {
                    return false;
                }
            }

            return eachEmitSec0;
        }

        /// <summary>
        /// Runs once in a constructor after the players are added; a player object without an
        /// EffectSphereHolder adds nothing.
        /// </summary>
        private void collectEffectSphere()
        {
            foreach (var players in CreatedEffects.Values)
            {
                foreach (var player in players)
                {
                    if (player == null)
                    {
                        continue;
                    }

                    var holder = player.GameObject.getComponent<EffectSphereHolder>();
                    if (holder != null)
                    {
                        SphereHolders.Add(holder);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards only the status queries and addGroups to the wrapped container, so whoever
        /// holds it has no finish or kill calls.
        /// </summary>
        private class SimpleContainer : ISimpleEffectContainer
        {
            private CreatedEffectContainer Container;

            public bool isFinished
            {
                get
                {
                    return Container.isFinished;
                }
            }

            public bool isFinishedEmitting
            {
                get
                {
                    return Container.isFinishedEmitting;
                }
            }

            public uint maxEffectSphereNum
            {
                get
                {
                    return Container.maxEffectSphereNum;
                }
            }

            public IEnumerable<EffectSphereHolder.SphereInfo> effectSpheres
            {
                get
                {
                    return Container.effectSpheres;
                }
            }

            public bool isBeforeStart
            {
                get
                {
                    return Container.isBeforeStart;
                }
            }

            public SimpleContainer(CreatedEffectContainer container)
            {
                Container = container;
            }

            public void addGroups(params string[] groupNames)
            {
                Container.addGroups(groupNames);
            }
        }

        /// <summary>
        /// Each call makes a new wrapper around this same instance, so every wrapper sees the same
        /// live state.
        /// </summary>
        public ISimpleEffectContainer getSimpleContainer()
        {
            return new SimpleContainer(this);
        }

        /// <summary>
        /// First turns off each parent checker that is checking the creator, then applies the
        /// provider-destroy action of every data. A data that does not implement
        /// IHasEffectActionOnProviderDestroy falls back to Finish, and None leaves its effects
        /// running.
        /// </summary>
        public void onDestroyForEffectSystem()
        {
            foreach (var checker in ParentCheckers)
            {
                if (checker.isChecking(Creator))
                {
                    checker.Enabled = false;
                }
            }

            foreach (var data in CreatedEffects.Keys)
            {
                EffectCommonDefine.EffectActionOnProviderDestroy action = EffectCommonDefine.EffectActionOnProviderDestroy.Finish;
                if (data is IHasEffectActionOnProviderDestroy)
                {
                    action = (data as IHasEffectActionOnProviderDestroy).actionOnProviderDestroy;
                }

                switch (action)
                {
                    case EffectCommonDefine.EffectActionOnProviderDestroy.Finish:
                        finishForEPV(data);
                        break;
                    case EffectCommonDefine.EffectActionOnProviderDestroy.Kill:
                        killForEPV(data);
                        break;
                    case EffectCommonDefine.EffectActionOnProviderDestroy.None:
                        break;
                    default:
                        break;
                }
            }
        }

        private void beginSetupCommon(GameObject creator)
        {
            Creator = creator;
        }

        /// <summary>
        /// Sized from the key count here because all keys have been added by this point.
        /// </summary>
        private void endSetupCommon()
        {
            FinishedList = new List<ProviderData>(CreatedEffects.Count);
        }

        /// <summary>
        /// A repeated key reuses its existing list; objects without an EffectPlayer component are
        /// skipped.
        /// </summary>
        private void addEffect(ProviderData data, GameObject[] gameObjects)
        {
            List<EffectPlayer> players;
            if (!CreatedEffects.TryGetValue(data, out players))
            {
                players = new List<EffectPlayer>();
                CreatedEffects.Add(data, players);
            }

            foreach (var go in gameObjects)
            {
                var player = go.getComponent<EffectPlayer>();
                if (player == null)
                {
                    continue;
                }

                players.Add(player);
            }
        }

        /// <summary>
        /// Fires the data's stop trigger once, on the object of the first player, through the
        /// creator's WwiseContainer. It does nothing for an empty list, an invalid first player,
        /// data without a sound trigger, or a missing creator or container.
        /// </summary>
        private void stopSound(ProviderData data, List<EffectPlayer> players)
        {
            if (players.Count == 0)
            {
                return;
            }

            var player = players[0];
            if(!player.Valid)
            {
                return;
            }

            var has = data as IHasEffectSoundTrigger;
            if (has != null)
            {
                WwiseContainer wwise = null;
                if (Creator != null)
                {
                    wwise = Creator.getComponent<WwiseContainer>();
                }

                if (wwise != null)
                {
                    wwise.trigger(has.soundStopTrigger, player.GameObject);
                }
            }
        }

        /// <summary>
        /// Null entries are ignored; any player still in Play, or in a state other than Save,
        /// Malformed or Error, means emission is not done.
        /// </summary>
        private bool isPlayersFinishedEmitting(List<EffectPlayer> players)
        {
            foreach (var player in players)
            {
                if (player == null)
                {
                    continue;
                }

                if (player.Action == PlayerAction.Play)
                {
                    return false;
                }

                if (player.State != PlayerState.Save &&
                    player.State != PlayerState.Malformed)
                {
                    if (player.State != PlayerState.Error)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Data already listed is skipped, so its sound and fade are not triggered twice. Data with
        /// no end type or the Finish end type fades out through Fade_Stop; the Kill end type stops
        /// at once.
        /// </summary>
        private void finishInternal(ProviderData data, List<EffectPlayer> players)
        {
            if (FinishedList.Contains(data))
            {
                return;
            }

            stopSound(data, players);

            var has = data as IHasEffectEndType;
            foreach (var player in players)
            {
                if (player == null)
                {
                    continue;
                }

                if (has == null || has.endType == EffectCommonDefine.EffectEndType.Finish)
                {
                    player.Action = PlayerAction.Fade_Stop;
                }
                else
                {
                    player.Action = PlayerAction.Stop;
                }
            }
        }

        /// <summary>
        /// The sound is stopped only if no earlier finish stopped it; after that, every player is
        /// stopped and its object destroyed in any case, while the players stay in CreatedEffects.
        /// </summary>
        private void killInternal(ProviderData data, List<EffectPlayer> players)
        {
            if (!IsFinishedEmitting && !FinishedList.Contains(data))
            {
                stopSound(data, players);
            }

            foreach (var player in players)
            {
                if (player == null)
                {
                    continue;
                }

                player.Action = PlayerAction.Stop;
                GameObject.destroy(player.GameObject);
            }
        }

        /// <summary>
        /// Returns null for unknown data, and every caller checks for that before using the list.
        /// </summary>
        private List<EffectPlayer> getPlayers(ProviderData data)
        {
            List<EffectPlayer> players;
            if (!CreatedEffects.TryGetValue(data, out players))
            {
                return null;
            }

            return players;
        }
    }
}
