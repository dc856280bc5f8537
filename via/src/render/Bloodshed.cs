/*
 * Declares a RenderEntity whose properties and methods have no managed body; every call goes to
 * the native runtime through InternalCall methods or extern accessors. The source channel and UV
 * set are read and written through getter/setter method pairs rather than properties, using the
 * two nested enums.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class Bloodshed : RenderEntity
    {
        /// <summary>
        /// SourceChannel runs from R = 1 to A = 4 and has no member with the value 0, so
        /// default(SourceChannel) is not a named channel.
        /// </summary>
        [NativeType]
        public enum SourceChannel : int
        {
            R = 1,
            G = 2,
            B = 3,
            A = 4,
        }

        /// <summary>
        /// SourceUV starts at 0, so its default value is Primary.
        /// </summary>
        [NativeType]
        public enum SourceUV : int
        {
            Primary = 0,
            Secondary = 1,
        }
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern SourceChannel getSourceChannel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern SourceUV getSourceUV();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSourceChannel(SourceChannel ch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSourceUV(SourceUV uv);

        #endregion

        #region Properties

        public extern bool Pause { get; set; }

        public extern float VelocityScale { get; set; }

        public extern float FlowThreshold { get; set; }

        public extern float DryScale { get; set; }

        public extern float EmitThreshold { get; set; }

        public extern float EmitScale { get; set; }

        public extern bool RemoveThinLine { get; set; }

        public extern uint ThinLineThreshold { get; set; }

        public extern Float4 DbgParam { get; set; }
        
        #endregion
    }
}
