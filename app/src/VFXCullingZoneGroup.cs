/*
 * Holds a culling status driven by the collision callbacks and, in lateUpdate, collects the
 * environment effect managers and game objects this group governs, which VFXCullingZone reads in
 * its update. Targets come from two sources. The first is objects listed by reference or label,
 * which are resolved slot by slot until found. The second is managers whose emit positions lie
 * inside this object's collider shapes, checked against managers the VFXLoadZone activated and,
 * once, against the scene's initial managers. Items gathered in the current lateUpdate are also
 * exposed separately through the created properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using via.physics;

namespace app
{
    [UpdateOrder(-90)]
    [MenuCategory("Behavior/Effect/Zone/")]
    public class VFXCullingZoneGroup : DoomsBehavior, IColliders
    {
        /// <summary>
        /// Set by onContact (CullingOffTrigger), onOverlapping (CullingOff) and onSeparate
        /// (CullingOnTrigger). doAwake starts it at CullingOnTrigger, and None is the value
        /// lateUpdate writes after the first frame.
        /// </summary>
        public enum Status
        {
            None,
            CullingOnTrigger,
            CullingOffTrigger,
            CullingOff,
        }

        [ReadOnly(true)]
        [IgnoreDataMember]
        public List<GameObject> CollectedObjects = new List<GameObject>();

        /// <summary>
        /// The combined count of these two lists sizes the slot lists and IsCheckDisable, with
        /// reference entries first and label entries after.
        /// </summary>
        [DataMember] private List<GameObjectRef> AdditionalObjects = new List<GameObjectRef>();
        [DataMember] private List<ObjectLabel.SelectionLabel> AdditionalObjectLabels = new List<ObjectLabel.SelectionLabel>();


        public Status status { get; private set; }

        /// <summary>
        /// Scratch shapes reused by contains so that no test allocates; every call shares them.
        /// </summary>
        private Sphere TempSphere = new Sphere();
        private Capsule TempCapsule = new Capsule();
        private OBB TempBox = new OBB();
        private Area TempArea = new Area();
        private collision.Contact TempContact = new collision.Contact();
        private collision.Contact TempContact2 = new collision.Contact();

        private List<EnvironmentEffectManager> TargetEnvEffManagers = new List<EnvironmentEffectManager>();
        private List<GameObject> TargetGameObjects = new List<GameObject>();


        /// <summary>
        /// Yields shape-matched managers, then resolved extra managers, dropping null entries. It
        /// is evaluated lazily, so each enumeration sees the lists as they are at that moment.
        /// </summary>
        public IEnumerable<EnvironmentEffectManager> targetEnvEffManagers
        {
            get
            {
                foreach (var env in TargetEnvEffManagers)
                {
                    if (env != null)
                    {
                        yield return env;
                    }
                }

                foreach (var env in AdditionalEnvEffManagers)
                {
                    if (env != null)
                    {
                        yield return env;
                    }
                }
            }
        }

        public IEnumerable<GameObject> targetGameObjects
        {
            get
            {
                foreach (var g in TargetGameObjects)
                {
                    if (g != null)
                    {
                        yield return g;
                    }
                }

                foreach (var g in AdditionalGameObjects)
                {
                    if (g != null)
                    {
                        yield return g;
                    }
                }
            }
        }

        //生成されたオブジェクトたちが配置されているコンポーネント（あるもの）
        private List<GameObject> AdditionalGameObjects = new List<GameObject>();
        /// <summary>
        /// Slot i pairs with AdditionalGameObjects[i]. If the resolved object has an
        /// EnvironmentEffectManager, the manager goes here and the object slot stays null;
        /// otherwise the object goes in the other list and this slot holds null.
        /// </summary>
        private List<EnvironmentEffectManager> AdditionalEnvEffManagers = new List<EnvironmentEffectManager>();

        /// <summary>
        /// Marks slots that are given up on and never retried: an empty reference, or an object
        /// whose Update or Draw was off when it resolved.
        /// </summary>
        private bool[] IsCheckDisable;

        /// <summary>
        /// Cleared at the start of each lateUpdate, so they hold only what was resolved or matched
        /// in that frame.
        /// </summary>
        private List<EnvironmentEffectManager> CreatedEnvEffManagers = new List<EnvironmentEffectManager>();
        private List<GameObject> CreatedGameObjects = new List<GameObject>();

        public IEnumerable<EnvironmentEffectManager> createdEnvEffManagers { get { return CreatedEnvEffManagers; } }

        public IEnumerable<GameObject> createdGameObjects { get { return CreatedGameObjects; } }

        private VFXLoadZone VfxLoader;
        /// <summary>
        /// Taken in doStart only when no ChapterJumpData exists; otherwise taken from
        /// VFXCullingZoneHelper in lateUpdate.
        /// </summary>
        private EnvironmentEffectManager[] InitialEnvEffManagers;
        private bool IsFirst = true;
        private List<via.physics.Shape> ShapeList;

        protected override void doAwake()
        {
            base.doAwake();

            //このチャプターにVFXLoadZoneが存在したら、コンポーネントを取得する。
            var vfxLoadZones = SceneManager.MainScene.findComponents<VFXLoadZone>();
            if (vfxLoadZones.Length > 0)
            {
                VfxLoader = vfxLoadZones[0];
            }

            // Example: 2 references and 3 labels give 5 null slots. Slots 0–1 map to the
            // references and slots 2–4 to labels 0–2.
            var n = AdditionalObjects.Count + AdditionalObjectLabels.Count;

            AdditionalGameObjects.Capacity = n;
            AdditionalEnvEffManagers.Capacity = n;

            for (var i = 0; i < n; i++)
            {
                AdditionalGameObjects.Add(null);
                AdditionalEnvEffManagers.Add(null);
            }

            IsCheckDisable = new bool[n];

            status = Status.CullingOnTrigger;
        }

        protected override void doStart()
        {
            base.doStart();
            var cjLen = SceneManager.MainScene.findComponents<ChapterJumpData>().Length;
            //チャプター移動時は、すでにInitとは違うMaster環境のパラメータのため二周目取得を避けるため、最初だけ
            if (cjLen == 0) InitialEnvEffManagers = SceneManager.MainScene.findComponents<EnvironmentEffectManager>();
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            // The first lateUpdate keeps the CullingOnTrigger status from doAwake. Later ones
            // reset it to None, so a group reads as triggered or overlapping only if a callback
            // has set that since the reset.
            if (!IsFirst) status = Status.None;

            if (InitialEnvEffManagers == null) InitialEnvEffManagers = VFXCullingZoneHelper.Instance.initialEnvironmentEffectManagers;

            CreatedGameObjects.Clear();
            CreatedEnvEffManagers.Clear();

            // An unresolved slot is retried every frame until it yields an object or a manager, or
            // until it is flagged.
            for (var i = 0; i < IsCheckDisable.Length; i++)
            {
                if (IsCheckDisable[i]) continue;
                if (AdditionalGameObjects[i] != null) continue;
                if (AdditionalEnvEffManagers[i] != null) continue;


                GameObject go = null;

                if (i < AdditionalObjects.Count)
                {
                    var objRef = AdditionalObjects[i];
                    if (objRef.IsEmpty)
                    {
                        IsCheckDisable[i] = true;
                        continue;
                    }

                    go = AdditionalObjects[i].Target;
                }
                else
                {
                    // Indices past the reference entries address labels. For example, with 2
                    // references, i = 3 reads label 1.
                    go = AdditionalObjectLabels[i - AdditionalObjects.Count].getObj();
                }

                EnvironmentEffectManager env = null;

                if (go != null)
                {
                    if (!go.Update || !go.Draw)
                    {
                        debug.warningLine(go.Name + " は生成時にUpdateかDrawがオフのため、VFXCullingZoneの対象外になります");
                        IsCheckDisable[i] = true;
                        continue;
                    }

                    env = go.getComponent<EnvironmentEffectManager>();
                }

                // A resolved object that has a manager is tracked through the manager alone. When
                // go is null, both slots stay null, null is added to CreatedGameObjects, and the
                // slot is tried again next frame.
                if (env != null)
                {
                    AdditionalGameObjects[i] = null;
                    CreatedEnvEffManagers.Add(env);
                }
                else
                {
                    AdditionalGameObjects[i] = go;
                    CreatedGameObjects.Add(go);
                }

                AdditionalEnvEffManagers[i] = env;
            }

            if (ShapeList == null)
            {
                ShapeList = getShapeList();
            }

            if (VfxLoader != null)
            {
                if (VfxLoader.isAnyFolderDeactivated)
                {
                    TargetEnvEffManagers.RemoveAll(env => env == null);
                }

                CollectTargetObjects(VfxLoader.activatedEnvEffManagers);
            }


            // The initial scene managers are scanned only once. enumInitEnvEffManagers skips any
            // already in TargetEnvEffManagers.
            if (IsFirst && InitialEnvEffManagers != null)
            {
                CollectTargetObjects(enumInitEnvEffManagers());
                IsFirst = false;
            }
        }


        private IEnumerable<EnvironmentEffectManager> enumInitEnvEffManagers()
        {
            if (InitialEnvEffManagers == null) yield break;

            foreach (var env in InitialEnvEffManagers)
            {
                if (TargetEnvEffManagers.Contains(env)) continue;
                yield return env;
            }
        }

        /// <summary>
        /// A manager becomes a target when it is not an extra entry, has auto culling enabled, and
        /// has at least one emit position inside a collected shape. It is then added to both the
        /// lasting target list and this frame's created list.
        /// </summary>
        private void CollectTargetObjects(IEnumerable<EnvironmentEffectManager> envManagers)
        {
            foreach (var env in envManagers)
            {
                if (env == null) continue;

                //追加で設定している物はスキップ
                var isSkip = false;
                foreach (var a in AdditionalEnvEffManagers)
                {
                    if (a != null && a.Equals(env)) isSkip = true;
                }

                if (isSkip) continue;

                if (!env.isEnableAutoCulling) continue;

                foreach (var p in env.emitPositions)
                {
                    if (contains(p, ShapeList))
                    {
                        TargetEnvEffManagers.Add(env);
                        CreatedEnvEffManagers.Add(env);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only colliders whose transformed shape is a StaticCompoundShape contribute, through
        /// their non-null instance shapes. Without Colliders the list is empty, so contains never
        /// matches.
        /// </summary>
        private List<Shape> getShapeList()
        {
            var list = new List<Shape>();

            var colliders = GameObject.getComponent<Colliders>();
            if (colliders == null)
            {
                return list;
            }

            var cnt = colliders.getCollidersCount();
            for (var i = 0u; i < cnt; i++)
            {
                var col = (Collidable)colliders.getCollider(i);

                var tmp = col.TransformedShape as StaticCompoundShape;

                if (tmp != null)
                {
                    var instances = tmp.Instances;
                    var ic = instances.Count;

                    for (var ii = 0; ii < ic; ii++)
                    {
                        var shapeInstance = instances[ii];
                        if (shapeInstance != null && shapeInstance.Shape != null)
                        {
                            list.Add(shapeInstance.Shape);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns true at the first shape that contains pos. Unsupported shape types log an error
        /// and are skipped.
        /// </summary>
        private bool contains(vec3 pos, List<Shape> shapeList)
        {
            foreach (var shape in shapeList)
            {
                switch (shape.ShapeType)
                {
                    case ShapeType.AREA:

                        var a = shape as AreaShape;
                        TempArea.p0 = a.P0;
                        TempArea.p1 = a.P1;
                        TempArea.p2 = a.P2;
                        TempArea.p3 = a.P3;
                        TempArea.height = a.Height;
                        TempArea.bottom = a.Bottom;

                        // The point is tested against the area as a sphere of radius 0.001 through
                        // closest.
                        TempSphere.Center = pos;
                        TempSphere.Radius = 0.001f;

                        if (collision.closest(TempArea, TempSphere, ref TempContact, ref TempContact2))
                        {
                            return true;
                        }

                        break;

                    case ShapeType.BOX:

                        var b = shape as BoxShape;
                        TempBox.extent = b.Extent;
                        TempBox.coord = b.Coord;

                        if (collision.intersect(TempBox, pos))
                        {
                            return true;
                        }

                        break;

                    case ShapeType.CAPSULE:

                        var c = shape as CapsuleShape;
                        TempCapsule.p0 = c.PosA;
                        TempCapsule.p1 = c.PosB;
                        TempCapsule.r = c.Radius;

                        if (collision.intersect(TempCapsule, pos))
                        {
                            return true;
                        }

                        break;

                    case ShapeType.SPHERE:

                        var s = shape as SphereShape;
                        TempSphere.Center = s.Center;
                        TempSphere.Radius = s.Radius;

                        if (collision.intersect(TempSphere, pos))
                        {
                            return true;
                        }

                        break;

                    default:
                        debug.errorLine("VFXCullingZoneで未対応の形状が検出されました。アプリプログラマの対応が必要です。形状：" + shape.ShapeType);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Contact sets CullingOffTrigger even over CullingOff. onOverlapping then leaves it in
        /// place until lateUpdate resets the status to None.
        /// </summary>
        public void onContact(CollisionInfo collisionInfo)
        {
            status = Status.CullingOffTrigger;
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
            if (status != Status.CullingOffTrigger) status = Status.CullingOff;
        }

        /// <summary>
        /// VFXCullingZone responds to CullingOnTrigger by hiding every target of this group.
        /// </summary>
        public void onSeparate(CollisionInfo collisionInfo)
        {
            status = Status.CullingOnTrigger;
        }
    }
}
