/// <summary>
/// Describes one state machine for MultiDecoder. The constructor fills shared tables, a code count
/// and a label, and the overrides hand them back unchanged. MultiDecoder passes this instance to
/// DecoderBase.NextState for each byte. Because IsTerminal is false, a surviving instance counts as
/// a candidate in Feed's single-candidate check. SetMode lists it only in modes 0 and 1.
/// </summary>
internal sealed class DenseDecoder : DecoderBase
{
	private static int[] patterns;
	private static int[] codes;
	private static int codeCount;
	private static string label;

	/// <summary>
	/// The fields are static, so every construction overwrites the values shared by all instances
	/// with the same contents. They hold null or zero until the first instance is built.
	/// </summary>
	public DenseDecoder()
	{
		patterns = new int[32];
		patterns[0] = 0x44444444; patterns[1] = 0x55444444;
		patterns[2] = 0x44444444;
		patterns[3] = 0x44445444;
		patterns[4] = 0x44444444;
		patterns[5] = 0x44444444; patterns[6] = 0x44444444;
		patterns[7] = 0x44444444;
		patterns[8] = 0x44444444;
		patterns[9] = 0x44444444; patterns[10] = 0x44444444;
		patterns[11] = 0x44444444;
		patterns[12] = 0x44444444;
		patterns[13] = 0x44444444;
		patterns[14] = 0x44444444;
		patterns[15] = 0x44444444;
		patterns[16] = 0x55555555; patterns[17] = 0x31555555;
		patterns[18] = 0x55555555;
		patterns[19] = 0x55555555;
		patterns[20] = 0x22222225;
		patterns[21] = 0x22222222;
		patterns[22] = 0x22222222;
		patterns[23] = 0x22222222;
		patterns[24] = 0x22222222;
		patterns[25] = 0x22222222;
		patterns[26] = 0x22222222;
		patterns[27] = 0x22222222;
		patterns[28] = 0x00000000;
		patterns[29] = 0x00000000;
		patterns[30] = 0x00000000;
		patterns[31] = 0x50000000;

		codes = new int[5];
		codes[0] = 0x11105343;
		codes[1] = 0x22221111;
		codes[2] = 0x11101022;
		codes[3] = 0x13111011;
		codes[4] = 0x00001113;
		// This label is what MultiDecoder passes to ReportResult and returns from GetResults
		// whenever this machine wins or survives.
		label = StringTable.GetString(-1747265968);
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
