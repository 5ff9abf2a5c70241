/// <summary>
/// Supplies the tables that DecoderBase.NextState walks, under the label Shift_JIS. The 32 pattern
/// words give each byte value a 4-bit class, and the three code words hold 24 next-state nibbles
/// indexed by state × 6 + class. For example, state 2 with class 5 gives index 17, read from
/// codes[2] shifted right 4 bits. The static fields are shared by every instance, and IsTerminal is
/// always false.
/// </summary>
internal sealed class ModeDecoder : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public ModeDecoder()
	{
		patterns = new int[32];
		patterns[0] = 0x11111110; patterns[1] = 0x00111111;
		patterns[2] = 0x11111111;
		patterns[3] = 0x11110111;
		patterns[4] = 0x11111111;
		patterns[5] = 0x11111111; patterns[6] = 0x11111111;
		patterns[7] = 0x11111111;
		patterns[8] = 0x22222222;
		patterns[9] = 0x22222222; patterns[10] = 0x22222222;
		patterns[11] = 0x22222222;
		patterns[12] = 0x22222222;
		patterns[13] = 0x22222222;
		patterns[14] = 0x22222222;
		patterns[15] = 0x12222222;
		patterns[16] = 0x33333333; patterns[17] = 0x33333333;
		patterns[18] = 0x33333333;
		patterns[19] = 0x33333333;
		patterns[20] = 0x22222224;
		patterns[21] = 0x22222222;
		patterns[22] = 0x22222222;
		patterns[23] = 0x22222222;
		patterns[24] = 0x22222222;
		patterns[25] = 0x22222222;
		patterns[26] = 0x22222222;
		patterns[27] = 0x22222222;
		patterns[28] = 0x33333333;
		patterns[29] = 0x44455333;
		patterns[30] = 0x44444444;
		patterns[31] = 0x00044444;

		codes = new int[3];
		codes[0] = 0x11113001;
		codes[1] = 0x22221111;
		codes[2] = 0x00001122;
		label = "Shift_JIS";
		codeCount = 6;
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
