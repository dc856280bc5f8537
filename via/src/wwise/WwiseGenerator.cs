/*
 * Declares a component whose every method is an InternalCall, so no logic lives in C#: each call
 * passes straight into the engine runtime. It derives from Wwise and overrides its lifecycle
 * hooks, and adds play and trigger controls, zone and space toggles, and settings for trigger ids
 * and names, a fade-out time and four game parameters.
 */
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseGenerator : Wwise
    {
        /// <summary>
        /// The override modifier on awake, start, update, drawDebug and onUnload means the base
        /// type Wwise declares these as overridable. The runtime supplies their bodies through
        /// InternalCall.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void awake();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern vec3 closest();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void correctShapes();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void disableChildGenerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void drawDebug();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setEnabledSpaceDetermination(bool enabled_space_determination);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setEnabledZone(bool enabled_zone);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void startPlay();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void stopPlay();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void triggerStartPlay();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void triggerStopPlay();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update();
        
        /// <summary>
        /// These properties have no bodies in C#, so their accessors are bound outside this class.
        /// Nothing here checks the values before they are passed on.
        /// </summary>
        public extern bool Enabled { get; set; }
        
        public extern bool StartUp { get; set; }
        
        public extern bool Closest { get; set; }
        
        public extern bool Update { get; set; }
        
        public extern string TriggerIdName { get; set; }
        
        public extern uint TriggerId { get; set; }
        
        public extern string StopTriggerIdName { get; set; }
        
        public extern uint StopTriggerId { get; set; }
        
        public extern float FadeOutTime { get; set; }
        
        public extern float GameParameter1 { get; set; }
        
        public extern float GameParameter2 { get; set; }
        
        public extern float GameParameter3 { get; set; }
        
        public extern float GameParameter4 { get; set; }
    }
}
