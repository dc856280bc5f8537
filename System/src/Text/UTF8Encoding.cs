/*
 * UTF-8 encoding that computes its worst-case size bounds in managed code and hands all actual
 * counting and conversion to runtime internal calls.
 */
using System;
using System.Runtime.CompilerServices;

namespace System.Text {
	
	[Serializable]
	public class UTF8Encoding : Encoding
	{

		public UTF8Encoding()
		{
			
		}
		
		public override int GetMaxByteCount (int charCount)
		{
			if (charCount < 0)
				throw new ArgumentOutOfRangeException ();
			
			// Widened to long so large counts can't overflow before the check; e.g. charCount 2
			// gives (2+1)*3 = 9 bytes, and any count above 715827881 exceeds int.MaxValue and
			// throws.
			long byteCount = (long) charCount + 1;

			byteCount *= 3;
	
			if (byteCount > 0x7fffffff)
				throw new ArgumentOutOfRangeException ();
	
			return (int) byteCount;
		}
		
		public override int GetMaxCharCount (int byteCount)
		{
			if (byteCount < 0)
				throw new ArgumentOutOfRangeException ();
	
			// Adds one char of headroom; only a byteCount of int.MaxValue pushes this past the int
			// range and throws.
			long charCount = (long) byteCount + 1;
	
			if (charCount > 0x7fffffff)
				throw new ArgumentOutOfRangeException ();
	
			return (int) charCount;
		}

		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public override extern int GetByteCount (char[] chars, int index, int count);


		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public override extern int GetBytes(char [] chars, int charIndex, int charCount, byte [] bytes, int byteIndex);

		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public override extern int GetCharCount (byte [] bytes, int index, int count);


		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public override extern int GetChars (byte [] bytes, int byteIndex, int byteCount, char [] chars, int charIndex);
	}
}
