using System;
using System.Collections.Generic;
using via;

namespace app
{
    /// <summary>
    /// General helpers of the game code: components and interfaces on a GameObject and its hierarchy, parenting,
    /// activation, random numbers, folder names and colour conversion.
    /// "InChildren" and "Children" look at the direct children, "Recursively" at every descendant, "InParent" at
    /// the direct parent and "InParents" at every ancestor. A null GameObject gives null, an empty array or false.
    /// </summary>
    public static class Util
    {
        #region コンポーネント・インターフェース
        /// <summary>
        /// The first component of go that is a T (a component class or an interface such as IPlayerStatus).
        /// </summary>
        public static T getInterface<T>(this GameObject go) where T : class
        {
            if (go == null)
            {
                return null;
            }
            foreach (var component in go.Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public static T getCharacterStatus<T>(this GameObject go) where T : class
        {
            return getInterface<T>(go);
        }

        public static T getCharacterOrder<T>(this GameObject go) where T : class
        {
            return getInterface<T>(go);
        }

        private static IEnumerable<GameObject> children(GameObject go)
        {
            if (go == null)
            {
                yield break;
            }
            foreach (var child in go.Transform.Children)
            {
                yield return child.GameObject;
            }
        }

        private static IEnumerable<GameObject> descendants(GameObject go)
        {
            foreach (var child in children(go))
            {
                yield return child;
                foreach (var grandChild in descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        private static IEnumerable<GameObject> selfAndChildren(GameObject go)
        {
            if (go == null)
            {
                yield break;
            }
            yield return go;
            foreach (var child in children(go))
            {
                yield return child;
            }
        }

        private static T findComponent<T>(IEnumerable<GameObject> objects) where T : class
        {
            foreach (var go in objects)
            {
                var found = getInterface<T>(go);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static void collectComponents<T>(IEnumerable<GameObject> objects, List<T> list) where T : class
        {
            foreach (var go in objects)
            {
                foreach (var component in go.Components)
                {
                    if (component is T found)
                    {
                        list.Add(found);
                    }
                }
            }
        }

        private static T[] collectComponents<T>(IEnumerable<GameObject> objects) where T : class
        {
            var list = new List<T>();
            collectComponents(objects, list);
            return list.ToArray();
        }

        public static T getComponentInChildren<T>(this GameObject go) where T : class
        {
            return findComponent<T>(children(go));
        }

        /// <summary>
        /// The first T on the descendant named name.
        /// </summary>
        public static T getComponentInChildren<T>(GameObject go, string name) where T : class
        {
            return getInterface<T>(findChildRecursively(go, name));
        }

        public static T getComponentInChildrenRecursively<T>(GameObject go) where T : class
        {
            return findComponent<T>(descendants(go));
        }

        public static T getComponentInGameObjectOrChildren<T>(GameObject go) where T : class
        {
            return findComponent<T>(selfAndChildren(go));
        }

        public static T[] getComponentsInChildren<T>(GameObject go) where T : class
        {
            return collectComponents<T>(children(go));
        }

        /// <summary>
        /// Adds the components found to list, after what it already holds.
        /// </summary>
        public static void getComponentsInChildren<T>(this GameObject go, List<T> list) where T : class
        {
            collectComponents(children(go), list);
        }

        public static T[] getComponentsInGameObjectOrChildren<T>(GameObject go) where T : class
        {
            return collectComponents<T>(selfAndChildren(go));
        }

        public static void getComponentsInGameObjectOrChildren<T>(GameObject go, List<T> list) where T : class
        {
            collectComponents(selfAndChildren(go), list);
        }

        public static T getComponentInParent<T>(GameObject go) where T : class
        {
            return getInterface<T>(getParentObject(go));
        }

        public static T getComponentInParents<T>(GameObject go) where T : class
        {
            for (var parent = getParentObject(go); parent != null; parent = getParentObject(parent))
            {
                var found = getInterface<T>(parent);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        #endregion

        #region 階層
        public static GameObject getParentObject(this GameObject go)
        {
            if (go == null)
            {
                return null;
            }
            var parent = go.Transform.Parent;
            return parent != null ? parent.GameObject : null;
        }

        /// <summary>
        /// The nearest ancestor that matches.
        /// </summary>
        public static GameObject findParent(GameObject go, Predicate<GameObject> match)
        {
            for (var parent = getParentObject(go); parent != null; parent = getParentObject(parent))
            {
                if (match(parent))
                {
                    return parent;
                }
            }
            return null;
        }

        private static GameObject first(IEnumerable<GameObject> objects, Predicate<GameObject> match)
        {
            foreach (var go in objects)
            {
                if (match(go))
                {
                    return go;
                }
            }
            return null;
        }

        private static GameObject[] all(IEnumerable<GameObject> objects, Predicate<GameObject> match)
        {
            var list = new List<GameObject>();
            foreach (var go in objects)
            {
                if (match(go))
                {
                    list.Add(go);
                }
            }
            return list.ToArray();
        }

        public static GameObject findChild(GameObject go, string name)
        {
            return first(children(go), child => child.Name == name);
        }

        public static GameObject findChild(GameObject go, Predicate<GameObject> match)
        {
            return first(children(go), match);
        }

        public static GameObject findChildRecursively(GameObject go, string name)
        {
            return first(descendants(go), child => child.Name == name);
        }

        public static GameObject findChildRecursively(GameObject go, Predicate<GameObject> match)
        {
            return first(descendants(go), match);
        }

        public static GameObject[] findChildren(GameObject go, string name)
        {
            return all(children(go), child => child.Name == name);
        }

        public static GameObject[] findChildren(GameObject go, Predicate<GameObject> match)
        {
            return all(children(go), match);
        }

        public static GameObject[] findChildrenRecursively(GameObject go, string name)
        {
            return all(descendants(go), child => child.Name == name);
        }

        public static GameObject[] findChildrenRecursively(GameObject go, Predicate<GameObject> match)
        {
            return all(descendants(go), match);
        }

        /// <summary>
        /// Makes child a child of parent. With keepWorldTransform the child stays where it is in the world;
        /// without it (the default), its local position and rotation are kept, now relative to the parent.
        /// </summary>
        public static void connectParent(GameObject parent, GameObject child, bool keepWorldTransform = false)
        {
            if (parent == null || child == null)
            {
                return;
            }
            var transform = child.Transform;
            vec3 position = transform.Position;
            Quaternion rotation = transform.Rotation;
            transform.Parent = parent.Transform;
            if (keepWorldTransform)
            {
                transform.Position = position;
                transform.Rotation = rotation;
            }
        }

        /// <summary>
        /// Takes go out of its parent, leaving it where it is in the world.
        /// </summary>
        public static void disconnectParent(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            var transform = go.Transform;
            vec3 position = transform.Position;
            Quaternion rotation = transform.Rotation;
            transform.Parent = null;
            transform.Position = position;
            transform.Rotation = rotation;
        }

        /// <summary>
        /// Turns go's update and drawing on or off; with one flag both follow it. Its character order is told first
        /// (onActivate), while go still has its former flags.
        /// </summary>
        public static void setActive(GameObject go, bool isActive)
        {
            setActive(go, isActive, isActive);
        }

        public static void setActive(GameObject go, bool isUpdate, bool isDraw)
        {
            if (go == null)
            {
                return;
            }
            go.getCharacterOrder<ICharacterOrder>()?.onActivate(isUpdate, isDraw);
            go.UpdateSelf = isUpdate;
            go.DrawSelf = isDraw;
        }
        #endregion

        #region フォルダ
        /// <summary>
        /// Whether the folder name (of a saved entry) lies in folder: the folder itself or one below it. An empty
        /// folder takes in every name.
        /// </summary>
        public static bool isFolderNameIn(string folderName, string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return true;
            }
            if (folderName == null)
            {
                return false;
            }
            return folderName == folder || folderName.StartsWith(folder + "/", StringComparison.Ordinal);
        }

        public static bool isFolderNameContains(string folderName, string part)
        {
            return folderName != null && folderName.Contains(part);
        }

        /// <summary>
        /// Whether the program runs as a package (a release build), not from the development tools.
        /// </summary>
        public static bool isPackage()
        {
            return via.Application.Packaged;
        }
        #endregion

        #region 乱数
        /// <summary>
        /// A random float in [min, max).
        /// </summary>
        public static float getRandF(float min, float max)
        {
            return min + (max - min) * random.genF32();
        }

        /// <summary>
        /// A random int in [min, max], both ends included.
        /// </summary>
        public static int getRandI(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return min + (int)(random.genU32() % (uint)(max - min + 1));
        }

        /// <summary>
        /// An index drawn with the given weights (a weight of 0 is never drawn); -1 when no weight is above 0.
        /// </summary>
        public static int getRandomIndex(float[] weights)
        {
            float total = 0.0f;
            foreach (var weight in weights)
            {
                if (weight > 0.0f)
                {
                    total += weight;
                }
            }
            if (total <= 0.0f)
            {
                return -1;
            }
            float pick = getRandF(0.0f, total);
            int last = -1;
            for (int i = 0; i < weights.Length; i++)
            {
                if (weights[i] <= 0.0f)
                {
                    continue;
                }
                last = i;
                pick -= weights[i];
                if (pick < 0.0f)
                {
                    return i;
                }
            }
            return last;
        }
        #endregion

        #region その他
        public static void swap<T>(ref T a, ref T b)
        {
            T tmp = a;
            a = b;
            b = tmp;
        }

        public static bool isDefinedInEnum<T>(string name) where T : struct
        {
            return Enum.IsDefined(typeof(T), name);
        }

        /// <summary>
        /// Colour from hue in degrees and saturation and value in percent (as an editor shows them), alpha 1.
        /// </summary>
        public static vec4 hsv2rgb(float hueDeg, float saturationPercent, float valuePercent)
        {
            Float3 rgb = HSV2RGB(new Float3(hueDeg, saturationPercent / 100.0f, valuePercent / 100.0f));
            return new vec4(rgb.x, rgb.y, rgb.z, 1.0f);
        }

        /// <summary>
        /// RGB in 0..1 to HSV: hue in degrees [0, 360), saturation and value in 0..1.
        /// </summary>
        public static Float3 RGB2HSV(Float3 rgb)
        {
            float max = Math.Max(rgb.x, Math.Max(rgb.y, rgb.z));
            float min = Math.Min(rgb.x, Math.Min(rgb.y, rgb.z));
            float delta = max - min;
            float hue = 0.0f;
            if (delta > 0.0f)
            {
                if (max == rgb.x)
                {
                    hue = 60.0f * ((rgb.y - rgb.z) / delta);
                }
                else if (max == rgb.y)
                {
                    hue = 60.0f * ((rgb.z - rgb.x) / delta + 2.0f);
                }
                else
                {
                    hue = 60.0f * ((rgb.x - rgb.y) / delta + 4.0f);
                }
                if (hue < 0.0f)
                {
                    hue += 360.0f;
                }
            }
            float saturation = max > 0.0f ? delta / max : 0.0f;
            return new Float3(hue, saturation, max);
        }

        /// <summary>
        /// HSV (hue in degrees, saturation and value in 0..1) to RGB in 0..1.
        /// </summary>
        public static Float3 HSV2RGB(Float3 hsv)
        {
            float hue = hsv.x % 360.0f;
            if (hue < 0.0f)
            {
                hue += 360.0f;
            }
            float chroma = hsv.z * hsv.y;
            float x = chroma * (1.0f - Math.Abs((hue / 60.0f) % 2.0f - 1.0f));
            float m = hsv.z - chroma;
            float r, g, b;
            switch ((int)(hue / 60.0f))
            {
                case 0: r = chroma; g = x; b = 0.0f; break;
                case 1: r = x; g = chroma; b = 0.0f; break;
                case 2: r = 0.0f; g = chroma; b = x; break;
                case 3: r = 0.0f; g = x; b = chroma; break;
                case 4: r = x; g = 0.0f; b = chroma; break;
                default: r = chroma; g = 0.0f; b = x; break;
            }
            return new Float3(r + m, g + m, b + m);
        }
        #endregion
    }
}
