/*
 * Wraps a Blowfish key context and encrypts or decrypts byte ranges in ECB mode through the crypto
 * helpers. The constructor validates the key and builds the context. Dispose wipes and drops the
 * context, after which both methods throw InvalidOperationException. Each method checks its
 * arguments, returns the input array unchanged when Available is false, and otherwise pads the
 * range to whole 8-byte blocks before calling the helper.
 */
using System;

namespace via
{
	public class Blowfish : IDisposable
	{
		public Blowfish(byte[] key)
		{
			this.SetKey(key);
		}

		public void Dispose()
		{
			this.Clear();
		}

		public static bool Available
		{
			get { return crypto.bfAvailable(); }
		}

		private void SetKey(byte[] key)
		{
			if (key == null)
			{
				throw new ArgumentNullException();
			}
			// Keys must be 4 to 56 bytes long; a 3-byte or 57-byte key throws.
			if (key.Length < 4 || key.Length > 56)
			{
				throw new ArgumentException();
			}
			this._BlowfishContext = crypto.bfGenerateContext(key);
		}

		private void Clear()
		{
			// Zeroes the context before dropping it, so a second call does nothing.
			if (this._BlowfishContext != null)
			{
				Array.Clear(this._BlowfishContext, 0, this._BlowfishContext.Length);
				this._BlowfishContext = null;
			}
		}

		public byte[] Encrypt_ECB(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			if (this._BlowfishContext == null)
			{
				throw new InvalidOperationException();
			}
			if (inputBuffer == null)
			{
				throw new ArgumentNullException();
			}
			// An offset of 0 is accepted even for an empty buffer; any other offset must index
			// inside the buffer.
			if (inputOffset < 0 || (inputOffset >= inputBuffer.Length && inputOffset > 0))
			{
				throw new ArgumentOutOfRangeException();
			}
			// The range must fit inside the buffer: with length 10, offset 4 and count 7, the
			// check 4 > 3 throws.
			if (inputOffset > inputBuffer.Length - inputCount)
			{
				throw new ArgumentException();
			}
			if (!Available)
			{
				return inputBuffer;
			}
			// Rounds the count up to the next multiple of 8: 13 becomes 16 and 16 stays 16. The
			// copy keeps the bytes before the offset, and the padding bytes are zero.
			int paddedCount = ((inputCount % 8 == 0) ? inputCount : (inputCount + 8 - (inputCount % 8)));
			byte[] buffer = inputBuffer;
			if (inputCount % 8 != 0)
			{
				buffer = new byte[inputOffset + paddedCount];
				Array.Copy(inputBuffer, buffer, inputOffset + inputCount);
			}
			return crypto.bfEncrypt(this._BlowfishContext, buffer, inputOffset, paddedCount);
		}

		public byte[] Decrypt_ECB(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			if (this._BlowfishContext == null)
			{
				throw new InvalidOperationException();
			}
			if (inputBuffer == null)
			{
				throw new ArgumentNullException();
			}
			if (inputOffset < 0 || (inputOffset >= inputBuffer.Length && inputOffset > 0))
			{
				throw new ArgumentOutOfRangeException();
			}
			if (inputOffset > inputBuffer.Length - inputCount)
			{
				throw new ArgumentException();
			}
			if (!Available)
			{
				return inputBuffer;
			}
			// Uses the same zero-filled padding as encryption, so a 13-byte range is passed as 16
			// bytes.
			int paddedCount = ((inputCount % 8 == 0) ? inputCount : (inputCount + 8 - (inputCount % 8)));
			byte[] buffer = inputBuffer;
			if (inputCount % 8 != 0)
			{
				buffer = new byte[inputOffset + paddedCount];
				Array.Copy(inputBuffer, buffer, inputOffset + inputCount);
			}
			return crypto.bfDecrypt(this._BlowfishContext, buffer, inputOffset, paddedCount);
		}

		private uint[] _BlowfishContext;
	}
}
