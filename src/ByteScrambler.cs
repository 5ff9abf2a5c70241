using System;

internal static class ByteScrambler
{
	/// <summary>
	/// Scrambles the data in place with a key stream derived from the header bytes.
	/// </summary>
	public static byte[] Scramble(byte[] header, byte[] data)
	{
		byte seed = header[1];
		int length = data.Length;
		// + binds tighter than ^, so this is (length + 11) ^ (seed + 7), truncated to a byte.
		// Header must hold at least three bytes.
		byte previous = (byte)(length + 11 ^ seed + 7);
		UInt32 state = (header[0] | (UInt32)header[2] << 8) + ((UInt32)previous << 3);


		UInt16 keyBits  = 0;
        
		for (int index = 0; index < length; index++)
		{
			// Each LCG step yields 16 key bits: the low byte is used at an even index, the high
			// byte at the following odd index.
			if((index & 1) == 0)
			{
				state = (state * 214013u) + 2531011u;
				keyBits = (UInt16)(state >> 16);
			}
			byte key = (byte)keyBits;
			keyBits >>= 8;

			byte current = data[index];
			// previous + 3 is evaluated before the XORs. previous is the unscrambled input byte,
			// so each output depends on the prior source byte.
			data[index] = (byte)(current ^ seed ^ previous + 3 ^ key);
			previous = current;
		}

		return data;
	}
}
