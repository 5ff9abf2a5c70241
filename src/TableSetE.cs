/// <summary>
/// Holds one fixed table set for the DecoderBase getters: 32 pattern words, six code words, a code
/// count of 6 and the label "HZ-GB-2312". The constructor writes static fields, so all instances
/// share one set, and every new instance replaces the arrays with new ones of equal content. The
/// getters return the stored arrays themselves, so a write through one reaches every holder.
/// Pattern words 16–31 all hold 0x11111111, and IsTerminal answers false.
/// </summary>
internal sealed class TableSetE : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public TableSetE()
	{
		patterns = new int[32];
		patterns[0] = 0x00000001; patterns[1] = 0x00000000;
		patterns[2] = 0x00000000;
		patterns[3] = 0x00001000;
		patterns[4] = 0x00000000;
		patterns[5] = 0x00000000; patterns[6] = 0x00000000;
		patterns[7] = 0x00000000;
		patterns[8] = 0x00000000;
		patterns[9] = 0x00000000; patterns[10] = 0x00000000;
		patterns[11] = 0x00000000;
		patterns[12] = 0x00000000;
		patterns[13] = 0x00000000;
		patterns[14] = 0x00000000;
		patterns[15] = 0x02504000;
		patterns[16] = 0x11111111; patterns[17] = 0x11111111;
		patterns[18] = 0x11111111;
		patterns[19] = 0x11111111;
		patterns[20] = 0x11111111;
		patterns[21] = 0x11111111;
		patterns[22] = 0x11111111;
		patterns[23] = 0x11111111;
		patterns[24] = 0x11111111;
		patterns[25] = 0x11111111;
		patterns[26] = 0x11111111;
		patterns[27] = 0x11111111;
		patterns[28] = 0x11111111;
		patterns[29] = 0x11111111;
		patterns[30] = 0x11111111;
		patterns[31] = 0x11111111;

		codes = new int[6];
		codes[0] = 0x11000310;
		codes[1] = 0x22221111;
		codes[2] = 0x14001122;
		codes[3] = 0x14551615;
		codes[4] = 0x14144414;
		codes[5] = 0x00000024;
		label = "HZ-GB-2312";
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
