/// <summary>
/// Holds one fixed table set for the DecoderBase getters: 32 pattern words, two code words, a code
/// count of 4 and the label "EUC-KR". The constructor writes static fields, so all instances share
/// one set, and every new instance replaces the arrays with new ones of equal content. The getters
/// return the stored arrays themselves, so a write through one reaches every holder. Apart from
/// pattern words 21 and 25, the tables equal those of TableSetC; IsTerminal answers false.
/// </summary>
internal sealed class TableSetA : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public TableSetA()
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
		patterns[16] = 0x00000000; patterns[17] = 0x00000000;
		patterns[18] = 0x00000000;
		patterns[19] = 0x00000000;
		patterns[20] = 0x22222220;
		patterns[21] = 0x33322222;
		patterns[22] = 0x22222222;
		patterns[23] = 0x22222222;
		patterns[24] = 0x22222222;
		patterns[25] = 0x22222232;
		patterns[26] = 0x22222222;
		patterns[27] = 0x22222222;
		patterns[28] = 0x22222222;
		patterns[29] = 0x22222222;
		patterns[30] = 0x22222222;
		patterns[31] = 0x02222222;

		codes = new int[2];
		codes[0] = 0x11111301;
		codes[1] = 0x00112222;
		label = "EUC-KR";
		codeCount = 4;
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
