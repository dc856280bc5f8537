/*
 * Native-backed wind component. The wind type is read and written through getWindType and
 * setWindType rather than a property, and WindDirection has only a getter, so script code cannot
 * set it directly.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class SwingWind : Component
    {
        /// <summary>
        /// Directional is 0, so it is the default value of WindType.
        /// </summary>
        [NativeType]
        public enum WindType : int
        {
            Directional = 0,
            Point = 1,
        }
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern WindType getWindType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setWindType(WindType value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        #endregion

        #region Properties

        public extern bool Enabled { get; set; }

        public extern vec2 WindDirection { get; }

        public extern float WindAmplification { get; set; }

        public extern float WindFrequency { get; set; }

        public extern float WindPhase { get; set; }

        public extern float DirectionalRate { get; set; }

        public extern float PointAttenuation { get; set; }

        #endregion
    }
}
