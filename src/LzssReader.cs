/*
 * Reads a block that starts with four 32-bit header fields, all read in Open during construction.
 * Depending on the third field, it either copies the remaining bytes or expands them with a
 * back-reference scheme. Expansion uses a 4096-byte circular dictionary preloaded with a fixed
 * signature, and every output byte is written back into it.
 */
using System;
using System.IO;

internal sealed class LzssReader : IDisposable
{
	private byte[] dictionary;
	private Stream stream;
	private uint header;
	private int readPosition;
	private int writePosition;
	private int dictionaryFill;
	private byte[] output;
	private uint outputPosition;
	private uint dataLength;
	private uint packedLength;
	private uint checksum;

	public LzssReader(byte[] data)
	{
		MemoryStream value = new MemoryStream(data);
		Open(value);
	}

	public LzssReader(Stream stream)
	{
		Open(stream);
	}

	private static readonly byte[] signature;

	static LzssReader()
	{
		signature = System.Text.Encoding.ASCII.GetBytes(StringTable.GetString(-1747256320).Replace(StringTable.GetString(-1747256035), StringTable.GetString(-1747256056)).Replace(StringTable.GetString(-1747255824), StringTable.GetString(-1747255809)).Replace(StringTable.GetString(-1747255833), StringTable.GetString(-1747255854)));
	}

	public uint GetDataLength()
	{
		return dataLength;
	}

	private void SetDataLength(uint value)
	{
		dataLength = value;
	}

	public uint GetPackedLength()
	{
		return packedLength;
	}

	private void SetPackedLength(uint value)
	{
		packedLength = value;
	}

	/// <summary>
	/// One constant means expand, another means copy as stored, and any other value throws, so an
	/// unknown block fails inside Open.
	/// </summary>
	public bool IsCompressed()
	{
		if (header == 0x75465A4CU)
		{
			return true;
		}

		if (header == 0x414C454DU)
		{
			return false;
		}

		throw new InvalidDataException(StringTable.GetString(-1747255846));
	}

	public uint GetChecksum()
	{
		return checksum;
	}

	private void SetChecksum(uint value)
	{
		checksum = value;
	}

	public string GetOutputText()
	{
		return System.Text.Encoding.ASCII.GetString(output);
	}

	private void Open(Stream source)
	{
		InitializeDictionary();
		stream = source;

		SetDataLength(ByteHelper.ReadUInt32(stream));
		SetPackedLength(ByteHelper.ReadUInt32(stream));
		header = ByteHelper.ReadUInt32(stream);
		SetChecksum(ByteHelper.ReadUInt32(stream));

		if (IsCompressed())
		{
			Decompress();
			return;
		}

		ReadUncompressed();
	}

	/// <summary>
	/// Every reader starts from the same preset dictionary, with writing continuing at position
	/// 207, so early references can point into the signature bytes.
	/// </summary>
	private void InitializeDictionary()
	{
		dictionary = new byte[4096];
		System.Array.Copy(signature, dictionary, signature.Length);
		writePosition = 207;
		dictionaryFill = 207;
	}

	private void ReadUncompressed()
	{
		if (stream.Length < 16)
		{
			throw new InvalidDataException();
		}

		// The size comes from the whole stream length minus the 16 header bytes; for a byte-array
		// source, that is the array length minus 16.
		output = new byte[stream.Length - 16];
		stream.Read(output, 0, (int)stream.Length - 16);
	}

	private void Decompress()
	{
		// The buffer is sized from the second header field, and WriteToOutput throws once a write
		// would go past it.
		output = new byte[(long)GetPackedLength()];
		bool finished = false;
		while (!finished)
		{
			int i = 1;
			byte flags = ByteHelper.ReadByte(stream);
			// i takes the values 1, 2, 4 … 128, testing the flag bits from lowest to highest. A
			// clear bit means one literal byte, and a set bit means a two-byte reference.
			for (; i < 255; i <<= 1)
			{
				int j = flags & i;
				if (j == 0)
				{
					byte len = ByteHelper.ReadByte(stream);
					WriteToOutput(len);
					WriteToDictionary(len);
				}
				else
				{
					// The reference is read big-endian: the top 12 bits are an offset and the low
					// 4 bits are the length minus 2, so 0x1234 copies 6 bytes from offset 291.
					LzssReference reference = new LzssReference(ByteHelper.ReadBigEndianUInt16(stream));
					// A reference to the current write position ends the data: break leaves the
					// flag loop and finished stops the outer one.
					if (reference.Offset == writePosition)
					{
						finished = true;
						break;
					}
					int k = 0;
					readPosition = reference.Offset;
					// Copying one byte at a time and writing it back at once lets a copy overlap
					// the bytes it is producing.
					for (; k < reference.Length; k++)
					{
						byte value = ReadFromDictionary();
						WriteToOutput(value);
						WriteToDictionary(value);
					}
				}
			}
		}
	}

	private void WriteToDictionary(byte len)
	{
		dictionary[writePosition] = len;
		writePosition++;
		writePosition %= 4096;
		if (dictionaryFill < 4095)
			dictionaryFill++;
	}

	private void WriteToOutput(byte len)
	{
		if (outputPosition >= (uint)output.Length)
		{
			throw new InvalidDataException();
		}

		output[outputPosition] = len;
		outputPosition++;
	}

	private byte ReadFromDictionary()
	{
		byte value = dictionary[readPosition];
		readPosition++;
		readPosition %= 4096;
		return value;
	}

	public void Dispose()
	{
		Close();
	}

	public void Close()
	{
		stream.Close();

		System.GC.SuppressFinalize(this);
	}

	~LzssReader()
	{
		stream.Close();
	}

	private struct LzssReference
	{
		public int Offset;
		public int RawLength;
		public int Length;

		public LzssReference(ushort data)
		{
			Offset = data >> 4;
			RawLength = data & 0x000F;
			Length = RawLength + 2;
		}

		public override string ToString()
		{
			return String.Format(StringTable.GetString(-1747256284), Offset, Length);
		}
	}
}
