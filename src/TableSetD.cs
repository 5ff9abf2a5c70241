/// <summary>
/// Holds one fixed table set for the DecoderBase getters: 32 pattern words, six code words and a
/// code count of 7. Its label is not written inline but fetched once from StringTable by a numeric
/// id, so GetLabel returns whatever that table gives for the id. The constructor writes static
/// fields, so all instances share one set, and every new instance replaces it. The getters return
/// the stored arrays, not copies. Pattern words 17–30 all hold 0x66666666, and IsTerminal answers
/// false.
/// </summary>
internal sealed class TableSetD : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public TableSetD()
	{
		patterns = new int[32];
		patterns[0] = 0x11111111; patterns[1] = 0x00111111;
		patterns[2] = 0x11111111;
		patterns[3] = 0x11110111;
		patterns[4] = 0x11111111;
		patterns[5] = 0x11111111; patterns[6] = 0x33333333;
		patterns[7] = 0x11111133;
		patterns[8] = 0x22222222;
		patterns[9] = 0x22222222; patterns[10] = 0x22222222;
		patterns[11] = 0x22222222;
		patterns[12] = 0x22222222;
		patterns[13] = 0x22222222;
		patterns[14] = 0x22222222;
		patterns[15] = 0x42222222;
		patterns[16] = 0x66666665; patterns[17] = 0x66666666;
		patterns[18] = 0x66666666;
		patterns[19] = 0x66666666;
		patterns[20] = 0x66666666;
		patterns[21] = 0x66666666;
		patterns[22] = 0x66666666;
		patterns[23] = 0x66666666;
		patterns[24] = 0x66666666;
		patterns[25] = 0x66666666;
		patterns[26] = 0x66666666;
		patterns[27] = 0x66666666;
		patterns[28] = 0x66666666;
		patterns[29] = 0x66666666;
		patterns[30] = 0x66666666;
		patterns[31] = 0x06666666;

		codes = new int[6];
		codes[0] = 0x13000001;
		codes[1] = 0x22111111;
		codes[2] = 0x01122222;
		codes[3] = 0x11110014;
		codes[4] = 0x12111511;
		codes[5] = 0x00000011;
		label = StringTable.GetString(-1747265991);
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
