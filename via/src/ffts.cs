/*
 * Defines an error enum in which zero means no error and the named failures are negative.
 */
namespace via
{
    using System;
    using System.Runtime.CompilerServices;
    using via.attribute;

    public static class ffts
    {
        #region Attribute
        [NativeType]
        public enum ErrType
        {
            None = 0,
            Critical = -1,
            NoMemory = -2,
            /// <summary>
            /// Forceword equals int.MaxValue, the largest positive int.
            /// </summary>
            Forceword = 0x7fffffff,
        }
        #endregion
    }
}
