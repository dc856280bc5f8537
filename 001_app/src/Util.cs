using System;
using System.Collections.Generic;
using via;

namespace app
{
    /// <summary>
    /// Helpers shared by the behaviours: hierarchy searches over Transform's children, parenting,
    /// activation, status/order lookup, random numbers and colour conversion.
    /// The "InChildren" searches cover the object itself and every descendant, depth first.
    /// </summary>
    public static class Util
    {
        #region random
        /// <summary>A float from min up to max, max excluded.</summary>
        public static float getRandF(float min, float max)
        {
            return min + (max - min) * via.random.genF32();
        }

        /// <summary>An int from min to max, both included; min when max is not above it.</summary>
        public static int getRandI(int min, int max)
        {
            if (max <= min) return min;
            return min + (int)(via.random.genU32() % (uint)(max - min + 1));
        }

        /// <summary>
        /// An index drawn with a chance in proportion to its weight; weights of 0 or less are never
        /// drawn. -1 when no weight is positive.
        /// </summary>
        public static int getRandomIndex(float[] weights)
        {
            float total = 0f;
            int last = -1;
            for (int i = 0; i < weights.Length; i++)
            {
                if (weights[i] > 0f) { total += weights[i]; last = i; }
            }
            if (last < 0) return -1;
            float r = getRandF(0f, total);
            for (int i = 0; i < weights.Length; i++)
            {
                if (weights[i] <= 0f) continue;
                if (r < weights[i]) return i;
                r -= weights[i];
            }
            return last;
        }
        #endregion

        #region values
        public static void swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }

        public static bool isDefinedInEnum<T>(string name) where T : struct
        {
            return Enum.IsDefined(typeof(T), name);
        }

        public static bool isPackage()
        {
            return via.Application.Packaged;
        }

        /// <summary>h in degrees (0..360), s and v in percent (0..100); the answer is rgba in 0..1.</summary>
        public static vec4 hsv2rgb(float h, float s, float v)
        {
            Float3 rgb = HSV2RGB(new Float3(h / 360f, s / 100f, v / 100f));
            return new vec4(rgb.x, rgb.y, rgb.z, 1f);
        }

        /// <summary>rgb in 0..1 to hue (0..1 of a turn), saturation and value (0..1).</summary>
        public static Float3 RGB2HSV(Float3 rgb)
        {
            float max = Math.Max(rgb.x, Math.Max(rgb.y, rgb.z));
            float min = Math.Min(rgb.x, Math.Min(rgb.y, rgb.z));
            float d = max - min;
            float h = 0f;
            if (d > 0f)
            {
                if (max == rgb.x) h = (rgb.y - rgb.z) / d;
                else if (max == rgb.y) h = 2f + (rgb.z - rgb.x) / d;
                else h = 4f + (rgb.x - rgb.y) / d;
                h /= 6f;
                if (h < 0f) h += 1f;
            }
            return new Float3(h, max > 0f ? d / max : 0f, max);
        }

        /// <summary>The inverse of RGB2HSV.</summary>
        public static Float3 HSV2RGB(Float3 hsv)
        {
            float h = (hsv.x - (float)Math.Floor(hsv.x)) * 6f;
            float s = hsv.y, v = hsv.z;
            int i = (int)h % 6;
            float f = h - (float)Math.Floor(h);
            float p = v * (1f - s), q = v * (1f - s * f), t = v * (1f - s * (1f - f));
            switch (i)
            {
                case 0: return new Float3(v, t, p);
                case 1: return new Float3(q, v, p);
                case 2: return new Float3(p, v, t);
                case 3: return new Float3(p, q, v);
                case 4: return new Float3(t, p, v);
                default: return new Float3(v, p, q);
            }
        }
        #endregion

        #region folder
        /// <summary>True when the folder path name is path itself or a folder under it.</summary>
        public static bool isFolderNameIn(string name, string path)
        {
            return name == path || name.StartsWith(path + "/");
        }

        public static bool isFolderNameContains(string path, string part)
        {
            return path.Contains(part);
        }
        #endregion

        #region game object
        /// <summary>Both the update and the draw flag.</summary>
        public static void setActive(GameObject go, bool active)
        {
            setActive(go, active, active);
        }

        public static void setActive(GameObject go, bool update, bool draw)
        {
            go.UpdateSelf = update;
            go.DrawSelf = draw;
        }

        /// <summary>keepWorld keeps the child's world pose; otherwise its local pose is kept.</summary>
        public static void connectParent(GameObject parent, GameObject child, bool keepWorld = false)
        {
            vec3 pos = child.Transform.Position;
            Quaternion rot = child.Transform.Rotation;
            child.Transform.Parent = parent.Transform;
            if (keepWorld)
            {
                child.Transform.Position = pos;
                child.Transform.Rotation = rot;
            }
        }

        /// <summary>The object keeps its world pose.</summary>
        public static void disconnectParent(GameObject go)
        {
            vec3 pos = go.Transform.Position;
            Quaternion rot = go.Transform.Rotation;
            go.Transform.Parent = null;
            go.Transform.Position = pos;
            go.Transform.Rotation = rot;
        }

        public static GameObject getParentObject(this GameObject go)
        {
            Transform parent = go.Transform.Parent;
            return parent != null ? parent.GameObject : null;
        }

        private static IEnumerable<GameObject> children(GameObject go)
        {
            foreach (Transform child in go.Transform.Children)
            {
                yield return child.GameObject;
            }
        }

        private static IEnumerable<GameObject> descendants(GameObject go)
        {
            foreach (GameObject child in children(go))
            {
                yield return child;
                foreach (GameObject d in descendants(child)) yield return d;
            }
        }

        private static IEnumerable<GameObject> selfAndDescendants(GameObject go)
        {
            yield return go;
            foreach (GameObject d in descendants(go)) yield return d;
        }

        private static IEnumerable<GameObject> ancestors(GameObject go)
        {
            for (GameObject p = getParentObject(go); p != null; p = getParentObject(p))
            {
                yield return p;
            }
        }

        private static Func<GameObject, bool> named(string name)
        {
            return go => go.Name == name;
        }

        private static GameObject first(IEnumerable<GameObject> objects, Func<GameObject, bool> match)
        {
            foreach (GameObject go in objects)
            {
                if (match(go)) return go;
            }
            return null;
        }

        private static GameObject[] all(IEnumerable<GameObject> objects, Func<GameObject, bool> match)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in objects)
            {
                if (match(go)) list.Add(go);
            }
            return list.ToArray();
        }

        /// <summary>A direct child by name, or null.</summary>
        public static GameObject findChild(GameObject go, string name)
        {
            return first(children(go), named(name));
        }

        public static GameObject findChildRecursively(GameObject go, string name)
        {
            return first(descendants(go), named(name));
        }

        public static GameObject findChildRecursively(GameObject go, Func<GameObject, bool> match)
        {
            return first(descendants(go), match);
        }

        public static GameObject[] findChildren(GameObject go, string name)
        {
            return all(children(go), named(name));
        }

        public static GameObject[] findChildren(GameObject go, Func<GameObject, bool> match)
        {
            return all(children(go), match);
        }

        public static GameObject[] findChildrenRecursively(GameObject go, string name)
        {
            return all(descendants(go), named(name));
        }

        public static GameObject[] findChildrenRecursively(GameObject go, Func<GameObject, bool> match)
        {
            return all(descendants(go), match);
        }

        /// <summary>The nearest ancestor that matches, or null.</summary>
        public static GameObject findParent(GameObject go, Func<GameObject, bool> match)
        {
            return first(ancestors(go), match);
        }
        #endregion

        #region component
        private static T componentOf<T>(GameObject go) where T : class
        {
            Component[] found = go.findComponents(typeof(T));
            return found.Length > 0 ? found[0] as T : null;
        }

        private static T componentIn<T>(IEnumerable<GameObject> objects) where T : class
        {
            foreach (GameObject go in objects)
            {
                T comp = componentOf<T>(go);
                if (comp != null) return comp;
            }
            return null;
        }

        private static void componentsIn<T>(IEnumerable<GameObject> objects, List<T> list) where T : class
        {
            foreach (GameObject go in objects)
            {
                foreach (Component comp in go.findComponents(typeof(T)))
                {
                    list.Add(comp as T);
                }
            }
        }

        /// <summary>The first component of the object that is a T (a class or an interface), or null.</summary>
        public static T getInterface<T>(GameObject go) where T : class
        {
            return go == null ? null : componentOf<T>(go);
        }

        public static T getCharacterStatus<T>(GameObject go) where T : class
        {
            return getInterface<T>(go);
        }

        public static T getCharacterOrder<T>(GameObject go) where T : class
        {
            return getInterface<T>(go);
        }

        public static T getComponentInChildren<T>(GameObject go) where T : class
        {
            return componentIn<T>(selfAndDescendants(go));
        }

        /// <summary>The T on the object named name, searched from go down.</summary>
        public static T getComponentInChildren<T>(GameObject go, string name) where T : class
        {
            GameObject target = first(selfAndDescendants(go), named(name));
            return target == null ? null : componentOf<T>(target);
        }

        public static T getComponentInChildrenRecursively<T>(GameObject go) where T : class
        {
            return componentIn<T>(selfAndDescendants(go));
        }

        public static T getComponentInGameObjectOrChildren<T>(GameObject go) where T : class
        {
            return componentIn<T>(selfAndDescendants(go));
        }

        public static T[] getComponentsInChildren<T>(GameObject go) where T : class
        {
            var list = new List<T>();
            componentsIn(selfAndDescendants(go), list);
            return list.ToArray();
        }

        /// <summary>Adds to list; what it held stays.</summary>
        public static void getComponentsInChildren<T>(GameObject go, List<T> list) where T : class
        {
            componentsIn(selfAndDescendants(go), list);
        }

        public static T[] getComponentsInGameObjectOrChildren<T>(GameObject go) where T : class
        {
            return getComponentsInChildren<T>(go);
        }

        public static void getComponentsInGameObjectOrChildren<T>(GameObject go, List<T> list) where T : class
        {
            componentsIn(selfAndDescendants(go), list);
        }

        /// <summary>The T on the direct parent only, or null.</summary>
        public static T getComponentInParent<T>(GameObject go) where T : class
        {
            GameObject parent = getParentObject(go);
            return parent == null ? null : componentOf<T>(parent);
        }

        /// <summary>The nearest T on the object itself or any ancestor, or null.</summary>
        public static T getComponentInParents<T>(GameObject go) where T : class
        {
            T comp = componentOf<T>(go);
            return comp != null ? comp : componentIn<T>(ancestors(go));
        }
        #endregion
    }
}
