/// <summary>
/// Holds one fixed table set for the DecoderBase getters: 32 pattern words, six code words, a code
/// count of 7 and the label "x-euc-tw". The constructor writes static fields, so all instances
/// share one set, and every new instance replaces the arrays with new ones of equal content. The
/// getters return the stored arrays, not copies, so a write through one reaches every holder.
/// Pattern words 25–30 all hold 0x33333333, and IsTerminal answers false.
/// </summary>
internal sealed class TableSetB : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public TableSetB()
	{
		patterns = new int[32];
		patterns[0] = 0x22222222; patterns[1] = 0x00222222;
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
		patterns[16] = 0x00000000; patterns[17] = 0x06000000;
		patterns[18] = 0x00000000;
		patterns[19] = 0x00000000;
		patterns[20] = 0x44444430;
		patterns[21] = 0x11111155;
		patterns[22] = 0x11111111;
		patterns[23] = 0x11111111;
		patterns[24] = 0x33331311;
		patterns[25] = 0x33333333;
		patterns[26] = 0x33333333;
		patterns[27] = 0x33333333;
		patterns[28] = 0x33333333;
		patterns[29] = 0x33333333;
		patterns[30] = 0x33333333;
		patterns[31] = 0x03333333;

		codes = new int[6];
		codes[0] = 0x14333011;
		codes[1] = 0x22111111;
		codes[2] = 0x10122222;
		codes[3] = 0x11111000;
		codes[4] = 0x00101115;
		codes[5] = 0x00000010;
		label = "x-euc-tw";
		codeCount = 7;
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
