/*
 * Plays weapon sounds from motion sequence tracks. WwiseWeaponTriggerTracks adds a joint name and
 * an on-character flag to the base trigger track. Each lateUpdate, WwiseWeaponMotionSequence reads
 * these tracks from the highest-weight node of every motion layer and triggers their ids on the
 * equipped weapon's WwiseContainerApp. One Track buffer is created in awake and reused for every
 * read. Motion and EquipManager are fetched in start, and lateUpdate does nothing while either is
 * missing.
 */
using System;
using via;
using via.attribute;
using via.motion;
using via.wwise;

namespace app
{
    public class WwiseWeaponTriggerTracks : WwiseTriggerTracks
    {
        public string Joint = "";
        public bool OnCharacter = false;
        public WwiseWeaponTriggerTracks() : base() { }
        /// <summary>
        /// Resets to a track without parameters; uint.MaxValue is the sentinel that lateUpdate
        /// checks to skip unfilled tracks.
        /// </summary>
        public void clear()
        {
            this.TriggerIdName = "";
            this.TriggerId = uint.MaxValue;
            this.OnCharacter = false;
            this.Joint = "";
        }
    }
    
    [MenuCategory("Behavior/Wwise/")]
    public class WwiseWeaponMotionSequence : Wwise
    {
        Motion Mot = null;
        EquipManager Equip = null;
        WwiseWeaponTriggerTracks Track = null;

        public override void awake()
        {
            this.Track = new WwiseWeaponTriggerTracks();
        }

        public override void start()
        {
            this.Mot = this.GameObject.getComponent<Motion>();
            this.Equip = this.GameObject.getComponent<EquipManager>();
        }

        public override void lateUpdate()
        {
            if(this.Mot == null || this.Equip == null)
            {
                return;
            }

            uint layCount = this.Mot.getLayerCount();
            for (uint layNo = 0; layNo < layCount; ++layNo)
            {
                // Layers are indexed by Int32, and null layers are skipped.
                TreeLayer lay = this.Mot.Layer[(Int32)layNo];
                if(lay == null)
                {
                    continue;
                }
                // Only the node with the highest weight is read, so tracks on lower-weighted
                // blended nodes are ignored.
                MotionNodeCtrl node = lay.HighestWeightMotionNode;
                if(node == null)
                {
                    continue;
                }

                uint seqTracks = node.SequenceTracksCount;
                for (uint seqNo = 0; seqNo < seqTracks; ++seqNo)
                {
                    Type type = node.getSequenceTracksTypeinfo(seqNo);
                    if(type == typeof(WwiseWeaponTriggerTracks))
                    {
                        // Clearing first keeps values from the previous track out of this read; a
                        // track that sets no TriggerId is then skipped.
                        this.Track.clear();
                        node.getSequenceTracks(seqNo, this.Track);
                        if(this.Track.TriggerId == uint.MaxValue)
                        {
                            // パラメータが入っていない
                            continue;
                        }

                        // キャラが持っている武器を取る
                        GameObject weaponObj = null;
                        // The right-hand weapon is preferred; the left one is used only when no
                        // right-hand weapon is equipped.
                        var weapon = this.Equip.equipWeaponRight;
                        if (weapon != null)
                        {
                            weaponObj = weapon.GameObject;
                        }
                        else
                        {
                            var weaponL = this.Equip.equipWeaponLeft;
                            if (weaponL != null)
                            {
                                weaponObj = weaponL.GameObject;
                            }
                        }
                        if (weaponObj == null)
                        {
                            continue;
                        }

                        // 持っている武器のSoundContainerを取得してトリガー
                        WwiseContainerApp weaponCont = weaponObj.getComponent<WwiseContainerApp>();
                        if(weaponCont == null)
                        {
                            // A weapon without a container logs an error and ends the whole
                            // lateUpdate, skipping any remaining tracks and layers this frame.
                            debug.errorLine(this.GameObject, "WwiseWeaponMotionSequenceでトリガーしようとしましたが、今所持している武器(" + weaponObj.Name + ")にWwiseContainerAppがありません");
                            return;
                        }
                        // When the sound is not placed on the character, the trigger passes only
                        // this object as the requester.
                        if (this.Track.OnCharacter == false)
                        {
                            weaponCont.trigger(this.GameObject, this.Track.TriggerId);
                            continue;
                        }

                        uint jntHash = str.makeHash(this.Track.Joint);
                        // The joint name is hashed even when it is empty; the track is skipped if
                        // that joint's animation is disabled on this layer.
                        if (lay.isJointAnimationDisabled(jntHash) == true)
                        {
                            // 描画対象外
                            continue;
                        }

                        RequestInfo nullRI = new RequestInfo();
                        // The on-character form also passes this object and the joint hash.
                        weaponCont.trigger(this.GameObject, this.Track.TriggerId, this.GameObject, jntHash);
                    } // if
                } // seqTracks
            } // layCount
        } // lateUpdate
    } // class
}
