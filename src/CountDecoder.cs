/// <summary>
/// Supplies the tables that DecoderBase.NextState walks, under the label windows-1252. The 32
/// pattern words give each byte value a 4-bit class, and the three code words hold 24 next-state
/// nibbles indexed by state × 3 + class. For example, state 2 with class 1 gives index 7, the top
/// nibble of codes[0]. The static fields are shared by every instance, and IsTerminal is always
/// false.
/// </summary>
internal sealed class CountDecoder : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public CountDecoder()
	{
		patterns = new int[32];
		patterns[0] = 0x22222221; patterns[1] = 0x00222222;
		patterns[2] = 0x22222222;
		patterns[3] = 0x22220222;
		patterns[4] = 0x22222222;
		patterns[5] = 0x22222222; patterns[6] = 0x22222222;
		patterns[7] = 0x22222222;
		patterns[8] = 0x22222222;
		patterns[9] = 0x22222222; patterns[10] = 0x22222222;
		patterns[11] = 0x22222222;
		patterns[12] = 0x22222222;
		patterns[13] = 0x22222222;
		patterns[14] = 0x22222222;
		patterns[15] = 0x22222222;
		patterns[16] = 0x22222202; patterns[17] = 0x01012122;
		patterns[18] = 0x22222220;
		patterns[19] = 0x11012122;
		patterns[20] = 0x22222222;
		patterns[21] = 0x22222222;
		patterns[22] = 0x22222222;
		patterns[23] = 0x22222222;
		patterns[24] = 0x11111111;
		patterns[25] = 0x11111111;
		patterns[26] = 0x21111111;
		patterns[27] = 0x11111111;
		patterns[28] = 0x11111111;
		patterns[29] = 0x11111111;
		patterns[30] = 0x21111111;
		patterns[31] = 0x11111111;

		codes = new int[3];
		codes[0] = 0x22111031;
		codes[1] = 0x14510412;
		codes[2] = 0x00000041;
		label = "windows-1252";
		codeCount = 3;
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
