/// <summary>
/// Holds one fixed table set for the DecoderBase getters: 32 pattern words, seven code words, a
/// code count of 6 and the label "UTF-16BE". Unlike the other decoders here, IsTerminal answers
/// true. The constructor writes static fields, so all instances share one set, and each new
/// instance replaces the arrays with new ones of equal content. The getters return the stored
/// arrays, not copies. Pattern words 1, 3, 5 and 31 are the only nonzero ones.
/// </summary>
internal sealed class TailDecoder : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	public TailDecoder()
	{
		patterns = new int[32];
		patterns[0] = 0x00000000; patterns[1] = 0x00200100;
		patterns[2] = 0x00000000;
		patterns[3] = 0x00003000;
		patterns[4] = 0x00000000;
		patterns[5] = 0x00333330; patterns[6] = 0x00000000;
		patterns[7] = 0x00000000;
		patterns[8] = 0x00000000;
		patterns[9] = 0x00000000; patterns[10] = 0x00000000;
		patterns[11] = 0x00000000;
		patterns[12] = 0x00000000;
		patterns[13] = 0x00000000;
		patterns[14] = 0x00000000;
		patterns[15] = 0x00000000;
		patterns[16] = 0x00000000; patterns[17] = 0x00000000;
		patterns[18] = 0x00000000;
		patterns[19] = 0x00000000;
		patterns[20] = 0x00000000;
		patterns[21] = 0x00000000;
		patterns[22] = 0x00000000;
		patterns[23] = 0x00000000;
		patterns[24] = 0x00000000;
		patterns[25] = 0x00000000;
		patterns[26] = 0x00000000;
		patterns[27] = 0x00000000;
		patterns[28] = 0x00000000;
		patterns[29] = 0x00000000;
		patterns[30] = 0x00000000;
		patterns[31] = 0x54000000;

		codes = new int[7];
		codes[0] = 0x11341775;
		codes[1] = 0x22221111;
		codes[2] = 0x11666622;
		codes[3] = 0x66266666;
		codes[4] = 0x17756666;
		codes[5] = 0x66616685;
		codes[6] = 0x00116666;
		label = "UTF-16BE";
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
		return true;
	}
}
