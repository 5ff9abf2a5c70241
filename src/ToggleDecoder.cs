/// <summary>
/// Holds one fixed table set for the DecoderBase getters: 32 pattern words, six code words, a code
/// count of 8 and the label "ISO-2022-JP". The constructor writes static fields, so all instances
/// share one set, and every new instance replaces the arrays with new ones of equal content. The
/// getters return the stored arrays themselves, so a write through one reaches every holder.
/// Pattern words 16–31 all hold 0x22222222, and IsTerminal answers false.
/// </summary>
internal sealed class ToggleDecoder : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public ToggleDecoder()
	{
		patterns = new int[32];
		patterns[0] = 0x00000002; patterns[1] = 0x22000000;
		patterns[2] = 0x00000000;
		patterns[3] = 0x00001000;
		patterns[4] = 0x00070000;
		patterns[5] = 0x00000003; patterns[6] = 0x00000000;
		patterns[7] = 0x00000000;
		patterns[8] = 0x00000406;
		patterns[9] = 0x00000500; patterns[10] = 0x00000000;
		patterns[11] = 0x00000000;
		patterns[12] = 0x00000000;
		patterns[13] = 0x00000000;
		patterns[14] = 0x00000000;
		patterns[15] = 0x00000000;
		patterns[16] = 0x22222222; patterns[17] = 0x22222222;
		patterns[18] = 0x22222222;
		patterns[19] = 0x22222222;
		patterns[20] = 0x22222222;
		patterns[21] = 0x22222222;
		patterns[22] = 0x22222222;
		patterns[23] = 0x22222222;
		patterns[24] = 0x22222222;
		patterns[25] = 0x22222222;
		patterns[26] = 0x22222222;
		patterns[27] = 0x22222222;
		patterns[28] = 0x22222222;
		patterns[29] = 0x22222222;
		patterns[30] = 0x22222222;
		patterns[31] = 0x22222222;

		codes = new int[6];
		codes[0] = 0x00000130;
		codes[1] = 0x11111111;
		codes[2] = 0x22222222;
		codes[3] = 0x41115111;
		codes[4] = 0x12121111;
		codes[5] = 0x11221111;
		label = "ISO-2022-JP";
		codeCount = 8;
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
