/*
 * A component keeps a list of sphere records that callers reserve in batches under a key object
 * and later release by that key; each record holds a position, a previous position, a radius and a
 * Start, Update or End status. Reserving and releasing lock the list. EffectHelper exposes
 * process-wide helper instances that its static constructor builds once, plus an angle helper. The
 * effect container sums the capacity of these holders and enumerates their valid spheres.
 */
using System.Collections.Generic;
using via;
using via.render;

namespace app
{
    /// <summary>
    /// Sphereを保持するコンポーネント
    /// </summary>
    public class EffectSphereHolder : Behavior
    {
        /// <summary>
        /// Counts every record that has been allocated, valid or not, so it measures capacity
        /// rather than spheres in use.
        /// </summary>
        public uint maxSphereNum
        {
            get
            {
                return (uint)InfoList.Count;
            }
        }

        /// <summary>
        /// Yields only records that were set and not yet unset.
        /// </summary>
        public IEnumerable<SphereInfo> Spheres
        {
            get
            {
                foreach (var info in InfoList)
                {
                    if (!info.isValid)
                    {
                        continue;
                    }

                    yield return info;
                }
            }
        }

        /// <summary>
        /// Creates num records that share a new key object and appends them while holding the lock.
        /// The caller keeps the returned list to fill in and the key to free them later; a num of 0
        /// gives an empty list and a key that matches nothing.
        /// </summary>
        public object allocSphereInfo(uint num, out List<SphereInfo> list)
        {
            list = new List<SphereInfo>();

            var key = new object();

            lock (InfoList)
            {
                for (int i = 0; i < num; i++)
                {
                    var info = new SphereInfo(key);
                    list.Add(info);
                    InfoList.Add(info);
                }
            }

            return key;
        }

        /// <summary>
        /// Keys are compared by reference, so only the batch from that one allocation is removed;
        /// an unknown key removes nothing.
        /// </summary>
        public void freeSphereInfo(object key)
        {
            lock (InfoList)
            {
                InfoList.RemoveAll((info) => { return info.allocationKey == key; });
            }
        }

        /// <summary>
        /// Also serves as the lock object for allocation and release.
        /// </summary>
        private List<SphereInfo> InfoList = new List<SphereInfo>();

        public class SphereInfo
        {
            public bool isValid { get; private set; }
            public object allocationKey { get; private set; }
            public vec3 position { get; private set; }
            public vec3 oldPosition { get; private set; }
            public uint no { get; private set; }
            public float radius { get; private set; }
            public Status status { get; private set; }
            public vec3 startPosition { get; private set; }
            public bool isLast { get; private set; }

            public SphereInfo(object key)
            {
                this.allocationKey = key;
            }

            /// <summary>
            /// update runs while the record is still invalid, so the first oldPosition equals the
            /// new position; the status set by update is then replaced with Start.
            /// </summary>
            public void set(vec3 sphereStartPos, vec3 spherePos, float sphereRadius, uint sphereNo, bool isLastSphere)
            {
                this.startPosition = sphereStartPos;
                this.no = sphereNo;
                this.isLast = isLastSphere;

                update(spherePos, sphereRadius, false);
                this.status = Status.Start;

                isValid = true;
            }

            /// <summary>
            /// For example, a valid record at p1 updated to p2 gets oldPosition p1, while an
            /// invalid one gets oldPosition p2, so no jump appears on the first frame. isEnd gives
            /// End, otherwise Update.
            /// </summary>
            public void update(vec3 spherePos, float sphereRadius, bool isEnd)
            {
                var old = position;
                position = spherePos;

                if (isValid)
                {
                    oldPosition = old;
                }
                else
                {
                    oldPosition = position;
                }
                
                radius = sphereRadius;

                if (isEnd)
                {
                    status = Status.End;
                    return;
                }

                status = Status.Update;
            }

            
            /// <summary>
            /// Only clears validity: the record stays in InfoList until freeSphereInfo, and a later
            /// call to set makes it valid again.
            /// </summary>
            public void unset()
            {
                this.isValid = false;
            }

            public enum Status
            {
                Start = 0,
                Update,
                End
            }
        }
    }

    /// <summary>
    /// The helpers are created once in the static constructor and nothing here replaces them; each
    /// getter returns the stored instance.
    /// </summary>
    public static class EffectHelper
    {
        public static EPVTargetIDHelper targetID
        {
            get
            {
                return TargetID;
            }
        }
        public static EPVJointHelper joint
        {
            get
            {
                return Joint;
            }
        }
        public static EPVCollisionHelper collision
        {
            get
            {
                return Collision;
            }
        }
        public static EPVCameraHelper camera
        {
            get
            {
                return Camera;
            }
        }
        public static EffectMaterial2GroupHelper material2Group
        {
            get
            {
                return Material2Group;
            }
        }
        public static EffectDebugDraw debugDraw
        {
            get
            {
                return DebugDrawer;
            }
        }
        public static EffectDebugDip debug
        {
            get
            {
                return Debug;
            }
        }

        private static EPVTargetIDHelper TargetID;
        private static EPVJointHelper Joint;
        private static EPVCollisionHelper Collision;
        private static EPVCameraHelper Camera;
        private static EffectMaterial2GroupHelper Material2Group;
        private static EffectDebugDraw DebugDrawer;
        private static EffectDebugDip Debug;

        static EffectHelper()
        {
            TargetID = new EPVTargetIDHelperCustom();
            Joint = new EPVJointHelperCustom();
            Collision = new EPVCollisionHelperCustom();
            Camera = new EPVCameraHelperCustom();
            Material2Group = new VfxMaterial2Group();
            DebugDrawer = new EffectDebugDrawCustom();
            Debug = new EffectDebugCustom();
        }

        /// <summary>
        /// Returns the angle in radians, or 0 when either vector has zero length. The cosine is
        /// clamped to [-1, 1] so rounding error cannot push it outside the range acosf accepts; for
        /// example, (1,0,0) and (0,1,0) give about 1.5708.
        /// </summary>
        public static float angle(vec3 v0, vec3 v1)
        {
            float l = vector.length(v0) * vector.length(v1);
            if (l <= 0.0f) return 0.0f;

            float cos_ = vector.dot(v0, v1) / l;
            cos_ = math.min(cos_, 1f);
            cos_ = math.max(cos_, -1f);

            return math.acosf(cos_);
        }
    }

    /// <summary>
    /// This base version returns null for every id, which setMaterialForEPV treats as having no
    /// group; the helper stored in EffectHelper overrides it.
    /// </summary>
    public class EffectMaterial2GroupHelper
    {
        public virtual string getGroupName(uint materialId)
        {
            return null;
        }
    }
}
