/*
 * Holds sixteen numbered extern slots, twelve typed byte and then four typed short, plus an
 * internal-call method that takes a byte number. Every member is extern, so each read and write is
 * carried out outside managed code.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class FreeAreaInfo {
        public extern byte FreeArea0 { get; set; }
        public extern byte FreeArea1 { get; set; }
        public extern byte FreeArea2 { get; set; }
        public extern byte FreeArea3 { get; set; }
        public extern byte FreeArea4 { get; set; }
        public extern byte FreeArea5 { get; set; }
        public extern byte FreeArea6 { get; set; }
        public extern byte FreeArea7 { get; set; }
        public extern byte FreeArea8 { get; set; }
        public extern byte FreeArea9 { get; set; }
        public extern byte FreeArea10 { get; set; }
        public extern byte FreeArea11 { get; set; }
        /// <summary>
        /// From slot 12 on, the slot type widens from byte to short.
        /// </summary>
        public extern short FreeArea12 { get; set; }
        public extern short FreeArea13 { get; set; }
        public extern short FreeArea14 { get; set; }
        public extern short FreeArea15 { get; set; }
        /// <summary>
        /// Internal call that returns short, a type that can hold any byte or short value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern short getFreeArea(byte no);
    }
}
