/*
 * Keeps groups of doors locked behind tinted effects until unlockSealed is called with the group's
 * character. Each SetData entry pairs door references with a character reference and a color. On
 * start, one character effect is instantiated per entry and a SealedControl is built for it, which
 * places an effect on each door and locks it; each frame, every control updates its doors.
 * unlockSealed sets the unlock flag on every control, but only a control whose character is the
 * given holder plays its door animations and unlocks its DoorPush components. The component
 * registers with the master's reference service on awake and removes itself on destroy.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.behaviortree;
using via.render;

namespace app
{
    public class BirthdaySealedSetting : Behavior
    {
        public List<SetDataClass> SetData = new List<SetDataClass>();

        public Prefab DoorEfc = new Prefab();

        public Prefab CharEfc = new Prefab();

        /// <summary>
        /// Describes one sealed group as configured: the doors it seals, the character that opens
        /// them, and the tint used for the door effects and the character's emissive material.
        /// </summary>
        public class SetDataClass
        {
            public List<GameObjectRef> Doors;

            public GameObjectRef Char;

            public Color color = Color.ForestGreen;
        }

        /// <summary>
        /// Runtime state for one SetDataClass entry; the doors list holds one effect per door
        /// reference in the same order, which update relies on.
        /// </summary>
        public class SealedControl
        {
            public SetDataClass Data;
            public bool unLock;
            
            public GameObject CharEfc;
            private ObjectEffectManager Effect_C;

            public class door
            {
                public GameObject EfcObj;
                public ObjectEffectManager EftComp;
                public TimeLineKicker EfcTLine;

                /// <summary>
                /// IsSetup makes update apply placement and lock state only once per appearance of
                /// the door; IsAnimation marks an unlock timeline in progress.
                /// </summary>
                private bool IsSetup = false;
                private bool IsAnimation = false;

                public void setup(GameObject go, Prefab doorPrefab, Color col)
                {
                    // The effect is first created at the owner's position in the owner's folder;
                    // update moves it onto the door later.
                    this.EfcObj = doorPrefab.instantiate(go.Transform.Position, go.Folder);
                    this.EftComp = this.EfcObj.getComponent<ObjectEffectManager>();
                    this.EftComp.requestEffect(new EffectID(0, 0));

                    EfcTLine = Util.getComponentInChildren<TimeLineKicker>(this.EftComp.GameObject);
                    if (EfcTLine != null)
                    {
                        EfcTLine.OuterTarget = this.EfcObj;
                    }

                    VolumeDecal VolDecal = Util.getComponentInChildren<VolumeDecal>(this.EfcObj);
                    if (VolDecal != null) {
                        VolDecal.BaseColorMod = col;
                        VolDecal.EmissiveMod = col;
                    }

                }

                public void update(GameObject doorObject, bool unLock)
                {
                    // A missing door hides the effect and clears IsSetup, so the door's state is
                    // applied again if the door is found later.
                    if (doorObject == null)
                    {
                        EfcObj.DrawSelf = false;
                        this.IsSetup = false;
                        return;
                    }

                    if (this.IsAnimation)
                    {
                        // When the unlock timeline finishes, the door stops receiving decals and
                        // the effect is hidden.
                        if (EfcTLine.isEndTimeline())
                        {
                            Mesh mesh = Util.getComponentInChildren<Mesh>(doorObject);
                            if (mesh != null)
                            {
                                mesh.DecalReciveMode = DecalReciveMode.Disable;
                            }
                            EfcObj.DrawSelf = false;
                            this.IsAnimation = false;
                        }
                    }

                    // After the first successful pass, later unLock values are ignored here, so an
                    // already placed door is unlocked through unlock and requestUnlock instead.
                    if (this.IsSetup) return;

                    if (unLock)
                    {
                        this.EfcObj.DrawSelf = false;
                    }
                    else
                    {
                        // Places the effect 0.45 along the door's X axis and 1.2 along its Y axis
                        // and matches the door's rotation; the Z term adds nothing.
                        vec3 axisX = doorObject.Transform.AxisX * 0.45f;
                        vec3 axisY = doorObject.Transform.AxisY * 1.2f;
                        vec3 axisZ = doorObject.Transform.AxisZ * 0.0f;
                        this.EfcObj.Transform.Position = doorObject.Transform.Position + (axisX + axisY + axisZ);
                        this.EfcObj.Transform.Rotation = doorObject.Transform.Rotation;
                        this.EfcObj.DrawSelf = true;
                    }
                    Mesh DoorMesh = Util.getComponentInChildren<Mesh>(doorObject);
                    if (DoorMesh != null)
                    {
                        if (unLock)
                        {
                            DoorMesh.DecalReciveMode = DecalReciveMode.Disable;
                        }
                        else
                        {
                            DoorMesh.DecalReciveMode = DecalReciveMode.Enable;
                        }
                    }

                    DoorPush DoorLock = doorObject.getComponent<DoorPush>();
                    if (DoorLock != null)
                    {
                        if (unLock)
                        {
                            DoorLock.unlockDoor();
                        }
                        else
                        {
                            DoorLock.lockDoor();
                        }
                    }

                    this.IsSetup = true;
                }

                /// <summary>
                /// Kicks the timeline found in setup; update watches for its end and then hides the
                /// effect.
                /// </summary>
                public void unlock()
                {
                    EfcTLine.requestKick();
                    this.IsAnimation = true;
                }

                public void destroy()
                {
                    EfcObj = null;
                    EftComp = null;
                    EfcTLine = null;
                }
            }
            public List<door> doors = new List<door>();

            public SealedControl(GameObject Owner, SetDataClass data, Prefab door, GameObject chr)
            {
                Data = data;

                this.CharEfc = chr;

                door doorEfc;
                // Each door gets an effect even when its target is missing, which keeps the doors
                // list aligned with Data.Doors; doors that are present are placed and locked at
                // once.
                foreach (GameObjectRef obj in data.Doors)
                {
                    doorEfc = new door();
                    doorEfc.setup( Owner, door, data.color );
                    if (obj.Target != null)
                    {
                        doorEfc.update( obj.Target, false );
                    }
                    doors.Add( doorEfc );
                }
            }

            /// <summary>
            /// Must run before upateCharacterEfc, which uses the effect component fetched here.
            /// </summary>
            public void setUp()
            {
                this.Effect_C = CharEfc.getComponent<ObjectEffectManager>();
                this.Effect_C.requestEffect(new EffectID(0, 0));

                setupCharacter();
            }

            /// <summary>
            /// Pushes the control's unlock flag to each door, indexing the doors list in parallel
            /// with Data.Doors.
            /// </summary>
            public void update()
            {
                for (int i = 0; i < Data.Doors.Count; ++i)
                {
                    doors[i].update( Data.Doors[i].Target, this.unLock );
                }
            }

            public void destroy()
            {
                Data = null;
                CharEfc = null;
                Effect_C = null;

                foreach (door d in doors)
                {
                    d.destroy();
                }
                doors.Clear();
            }

            public void requestUnlock(GameObject holder)
            {
                // The flag is set on every call, even when the holder does not match.
                unLock = true;

                // Only the control whose character target is the holder animates and unlocks its
                // doors.
                if ((Data.Char.IsEmpty == false) && (Data.Char.Target != null) && (Data.Char.Target == holder))
                {
                    foreach (door d in doors)
                    {
                        d.unlock();
                    }

                    // Because unLock was just set, every door with a DoorPush is unlocked here.
                    foreach (GameObjectRef obj in Data.Doors)
                    {
                        if (obj.Target == null) continue;

                        DoorPush doorPush = obj.Target.getComponent<DoorPush>();
                        if(doorPush != null)
                        {
                            if (unLock)
                            {
                                doorPush.unlockDoor();
                            }
                            else
                            {
                                doorPush.lockDoor();
                            }
                        }
                    }
                }
            }

            private void setupCharacter()
            {
                if (this.Data.Char.IsEmpty || this.Data.Char.Target == null) return;

                Mesh mesh = this.Data.Char.Target.getComponent<Mesh>();
                // Scans every material variable by name; EmissiveIntensity becomes 2.0 and
                // EmissiveColor becomes the group color.
                for (uint mix = 0; mix < mesh.MaterialNum; mix++)
                {
                    for (uint mvix = 0; mvix < mesh.getMaterialVariableNum(mix); mvix++)
                    {
                        if (mesh.getMaterialVariableName(mix, mvix) == "EmissiveIntensity")
                        {
                            mesh.setMaterialFloat(mix, mvix, 2.0f);
                        }
                        else if (mesh.getMaterialVariableName(mix, mvix) == "EmissiveColor")
                        {
                            // Color components are scaled from the 0 to 255 range to 0 to 1, so
                            // 255 becomes 1.0 and 51 becomes 0.2.
                            Float4 f = new Float4(this.Data.color.r / 255.0f, this.Data.color.g / 255.0f, this.Data.color.b / 255.0f, this.Data.color.a / 255.0f);
                            mesh.setMaterialFloat4(mix, mvix, f); 
                        }
                    }
                }
            }

            public void upateCharacterEfc()
            {
                if (this.Data.Char.IsEmpty || this.Data.Char.Target == null) return;

                // Keeps the character effect on the character's Stomach joint; nothing moves if
                // that joint is not found.
                Joint joint = this.Data.Char.Target.Transform.getJointByName("Stomach");
                if (joint != null)
                {
                    this.Effect_C.GameObject.Transform.Position = joint.Position;
                }
            }
        }
        private List<SealedControl> Control = new List<SealedControl>();

        public override void awake()
        {
            if (BirthdayGameMaster.ReferenceService != null)
            {
                BirthdayGameMaster.ReferenceService.registerSealedSetting(this);
            }
        }

        public override void start()
        {
            GameObject Chr;
            
            for (int i = 0; i < SetData.Count; ++i)
            {
                    // Creates one character effect instance per entry, at this object's position
                    // and in its folder.
                    Chr = this.CharEfc.instantiate(this.GameObject.Transform.Position, this.GameObject.Folder);
                    Control.Add(new SealedControl(GameObject, SetData[i], this.DoorEfc, Chr));
            }

            // setUp runs only after every control has been constructed.
            foreach (SealedControl sc in Control)
            {
                sc.setUp();
            }
        }

        public override void update()
        {
            foreach (SealedControl sc in Control)
            {
                sc.update();
            }
        }

        public override void onDestroy()
        {
            foreach (SealedControl sc in Control)
            {
                sc.destroy();
            }

            if( BirthdayGameMaster.ReferenceService != null )
            {
                BirthdayGameMaster.ReferenceService.removeSealedSetting();
            }
        }

        /// <summary>
        /// Called with the holder object; SealedControl.requestUnlock decides which groups it
        /// opens.
        /// </summary>
        public void unlockSealed(GameObject holder)
        {
            foreach (SealedControl sc in Control)
            {
                sc.requestUnlock(holder);
            }
        }
    }
}
