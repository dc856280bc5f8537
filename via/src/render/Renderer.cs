/*
 * Exposes the renderer's global native state as static members: frame and time counters, display,
 * shadow, LOD, culling and debug switches, VRAM figures, and the active RenderConfig. Display
 * modes are available natively only as a count and an indexed getter, so DisplayMode wraps those
 * two calls in a read-only IList<string>. That wrapper keeps no data and calls the native
 * functions on every access, so its contents follow whatever the native side reports at that
 * moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    [NativeType]
    public static class Renderer {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::render::Renderer::getDisplayMode() is deprecated. use wrapped property via::render.Renderer.DisplayMode instead.", false)]
        public extern static string getDisplayMode(int id);

        /// <summary>
        /// Returns a uint count, which the wrapper casts to int for Count and compares directly
        /// with int indices in its loops.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static uint getDisplayModeCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static via.render.layer.Output getOutputLayer(via.render.layer.Output layer);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool hasInstance();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void screenCapture(uint captureId, uint scaleLevel, uint aaSamples);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void setLodMaximumSize(float size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void setLodMinimumSize(float size);

        public extern static global::System.Type TypeInfo { get; }
        public extern static uint RenderFrame { get; }
        public extern static uint SafeRenderFrame { get; }
        public extern static float RenderTime { get; }
        public extern static bool PauseEnvironmentTimeEnable { get; set; }
        public extern static bool AffectedGlobalSpeedEnable { get; set; }
        public extern static uint TimeMilliSecond { get; }
        public extern static bool VrVideoMode { get; set; }
        public extern static bool Vr2dDisplay { get; set; }
        public extern static bool HMDMultiResolution { get; set; }
        /// <summary>
        /// These static properties share their names and types with RenderConfig's FullScreenMode,
        /// FullScreenDisplayMode and VSync.
        /// </summary>
        public extern static bool FullScreenMode { get; set; }
        public extern static int FullScreenDisplayMode { get; set; }
        public extern static bool VSync { get; set; }

        public extern static bool ParallelExecute { get; set; }
        public extern static bool DelayRenderEnable { get; set; }
        public extern static bool ShadowCacheEnable { get; set; }
        public extern static bool DynamicShadowEnable { get; set; }
        public extern static bool SwingOnShadowEnable { get; set; }
        public extern static bool SwingEnable { get; set; }
        public extern static bool DetailPerformanceMarker { get; set; }
        public extern static bool AsyncEnable { get; set; }
        public extern static bool SmallObjectCullingEnable { get; set; }
        public extern static float SmallObjectCullingRatio { get; set; }
        public extern static bool StatisticsEnable { get; set; }
        public extern static Statistics Statistics { get; }
        public extern static uint UsedVramSize { get; }
        public extern static uint VramSize { get; }
        public extern static uint TextureLoadLevelBias { get; set; }
        public extern static GlobalLodSettings LodSettings { get; }
        public extern static bool DisableLod { get; set; }
        public extern static bool DisableStreamingTexture { get; set; }
        public extern static float Gamma { get; set; }
        public extern static bool FXAAEnable { get; set; }
        /// <summary>
        /// This property has only a getter, so callers work with the returned RenderConfig object
        /// rather than replacing it.
        /// </summary>
        public extern static RenderConfig RenderConfig { get; }
        public extern static float MaxOverdraw { get; set; }
        public extern static float ShaderTimerScale { get; set; }

        /// <summary>
        /// Read-only list view with no constructor state; every member calls getDisplayModeCount
        /// and getDisplayMode directly.
        /// </summary>
        public class WrappedArrayContainer_DisplayMode : IList<string>
        {
            public WrappedArrayContainer_DisplayMode()
            {
            }
            public IEnumerator<string> GetEnumerator()
            {
                // The count is read when enumeration starts, and each mode string is fetched on
                // demand as the loop advances.
                uint count = getDisplayModeCount();
                for (int i = 0; i < count; i++) {
                    yield return getDisplayMode(i);
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(string item)
            {
                // Add, Clear, Remove, Insert, RemoveAt and the indexer setter all throw
                // NotSupportedException, in line with IsReadOnly returning true.
                throw new NotSupportedException();
            }
            public void Clear()
            {
                throw new NotSupportedException();
            }

            public bool Contains(string item)
            {
                // Goes through IndexOf, whose string == comparison is ordinal and case-sensitive.
                return (IndexOf(item) != -1);
            }

            public void CopyTo(string[] dst, int arrayIndex)
            {
                int d = 0;
                // dst needs room for Count entries starting at arrayIndex, or the array write
                // throws.
                var count = getDisplayModeCount();
                for (int s = 0; s < count; s++) {
                    dst[arrayIndex + d] = getDisplayMode(s);
                    d++;
                }
            }

            public bool Remove(string item)
            {
                throw new NotSupportedException();
            }

            public int Count {
                get {
                    // Casts the uint count to int on each read; nothing is cached.
                    return (int)getDisplayModeCount();
                }
            }

            public bool IsReadOnly {
                get {
                    return true;
                }
            }

            public int IndexOf(string item)
            {
                uint count = getDisplayModeCount();
                for (int i = 0; i < count; i++) {
                    // String == compares by value and returns the first match, so if two modes
                    // share the same text, the lower id is reported.
                    if (item == getDisplayMode(i)) {
                        return i;
                    }
                }
                return -1;
            }
            public void Insert(int index, string item)
            {
                throw new NotSupportedException();
            }
            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }
            public string this[int index] {
                get {
                    uint count = getDisplayModeCount();
                    // With count 4, indices 0 through 3 reach getDisplayMode, while -1 or 4 throw
                    // ArgumentOutOfRangeException.
                    if (index < 0 || index >= count)
                        throw new ArgumentOutOfRangeException();
                    return getDisplayMode(index);
                }
                set {
                    throw new NotSupportedException();
                }
            }
        }



        /// <summary>
        /// Each read returns a new, stateless wrapper, so there is nothing to keep or refresh.
        /// </summary>
        public static WrappedArrayContainer_DisplayMode DisplayMode {
            get {
                return new WrappedArrayContainer_DisplayMode();
            }
        }
    }
}
