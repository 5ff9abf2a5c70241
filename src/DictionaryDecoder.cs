internal sealed class DictionaryDecoder : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public DictionaryDecoder()
	{
		ht = new int[32];
		ht[0] = 0x11111111; ht[1] = 0x00111111;
		ht[2] = 0x11111111;
		ht[3] = 0x11110111;
		ht[4] = 0x11111111;
		ht[5] = 0x11111111; ht[6] = 0x11111111;
		ht[7] = 0x11111111;
		ht[8] = 0x22222222;
		ht[9] = 0x22222222; ht[10] = 0x22222222;
		ht[11] = 0x22222222;
		ht[12] = 0x22222222;
		ht[13] = 0x22222222;
		ht[14] = 0x22222222;
		ht[15] = 0x12222222;
		ht[16] = 0x44444444; ht[17] = 0x44444444;
		ht[18] = 0x44444444;
		ht[19] = 0x44444444;
		ht[20] = 0x33333334;
		ht[21] = 0x33333333;
		ht[22] = 0x33333333;
		ht[23] = 0x33333333;
		ht[24] = 0x33333333;
		ht[25] = 0x33333333;
		ht[26] = 0x33333333;
		ht[27] = 0x33333333;
		ht[28] = 0x33333333;
		ht[29] = 0x33333333;
		ht[30] = 0x33333333;
		ht[31] = 0x03333333;

		hu = new int[3];
		hu[0] = 0x11113001;
		hu[1] = 0x12222211;
		hu[2] = 0x00000001;
		hw = StringTable.GetString(-1747265930);
		hv = 5;
	}

	public override int[] GetPatterns()
	{
		return ht;
	}

	public override int[] GetCodes()
	{
		return hu;
	}

	public override int GetCodeCount()
	{
		return hv;
	}

	public override string GetLabel()
	{
		return hw;
	}

	public override bool IsTerminal()
	{
		return false;
	}
}
