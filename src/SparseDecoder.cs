/// <summary>
/// Holds another state machine for MultiDecoder, with shared static tables, a code count of 16 and
/// a label, all set on construction and handed back by the overrides. Every mode's list starts with
/// it. Because IsTerminal is false, it counts as a candidate in Feed.
/// </summary>
internal sealed class SparseDecoder : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public SparseDecoder()
	{
		patterns = new int[32];
		patterns[0] = 0x11111111; patterns[1] = 0x00111111;
		patterns[2] = 0x11111111;
		patterns[3] = 0x11110111;
		patterns[4] = 0x11111111;
		patterns[5] = 0x11111111; patterns[6] = 0x11111111;
		patterns[7] = 0x11111111;
		patterns[8] = 0x11111111;
		patterns[9] = 0x11111111; patterns[10] = 0x11111111;
		patterns[11] = 0x11111111;
		patterns[12] = 0x11111111;
		patterns[13] = 0x11111111;
		patterns[14] = 0x11111111;
		patterns[15] = 0x11111111;
		patterns[16] = 0x33332222; patterns[17] = 0x44444444;
		patterns[18] = 0x44444444;
		patterns[19] = 0x44444444;
		patterns[20] = 0x55555555;
		patterns[21] = 0x55555555; patterns[22] = 0x55555555;
		patterns[23] = 0x55555555;
		patterns[24] = 0x66666600;
		patterns[25] = 0x66666666;
		patterns[26] = 0x66666666;
		patterns[27] = 0x66666666;
		// These constants exceed int.MaxValue, so unchecked casts store their bit patterns as
		// negative ints instead of failing to compile.
		patterns[28] = unchecked((int)0x88888887);
		patterns[29] = unchecked((int)0x88988888);
		patterns[30] = unchecked((int)0xBBBBBBBA);
		patterns[31] = 0x00FEDDDC;

		// As in the other decoders, codeCount is a separate value returned by GetCodeCount and is
		// not taken from this array's length.
		codes = new int[26];
		codes[0] = unchecked((int)0xAC111101); codes[1] = 0x345678B9;
		codes[2] = 0x11111111; codes[3] = 0x11111111;
		codes[4] = 0x22222222; codes[5] = 0x22222222;
		codes[6] = 0x11555511; codes[7] = 0x11111111;
		codes[8] = 0x11555111; codes[9] = 0x11111111;
		codes[10] = 0x11777711; codes[11] = 0x11111111;
		codes[12] = 0x11771111; codes[13] = 0x11111111;
		codes[14] = 0x11999911; codes[15] = 0x11111111;
		codes[16] = 0x11911111; codes[17] = 0x11111111;
		codes[18] = 0x11CCCC11; codes[19] = 0x11111111;
		codes[20] = 0x11C11111; codes[21] = 0x11111111;
		codes[22] = 0x111CCC11; codes[23] = 0x11111111;
		codes[24] = 0x11000011; codes[25] = 0x11111111;
		label = StringTable.GetString(-1747265893);
		codeCount = 16;
	}

	public override int[] GetPatterns()
	{
		return patterns;
	}

	public override int[] GetCodes()
	{
		return codes;
	}

	public override int GetCodeCount()
	{
		return codeCount;
	}

	public override string GetLabel()
	{
		return label;
	}

	public override bool IsTerminal()
	{
		return false;
	}
}
