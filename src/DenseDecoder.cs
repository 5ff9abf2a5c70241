internal sealed class DenseDecoder : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public DenseDecoder()
	{
		ht = new int[32];
		ht[0] = 0x44444444; ht[1] = 0x55444444;
		ht[2] = 0x44444444;
		ht[3] = 0x44445444;
		ht[4] = 0x44444444;
		ht[5] = 0x44444444; ht[6] = 0x44444444;
		ht[7] = 0x44444444;
		ht[8] = 0x44444444;
		ht[9] = 0x44444444; ht[10] = 0x44444444;
		ht[11] = 0x44444444;
		ht[12] = 0x44444444;
		ht[13] = 0x44444444;
		ht[14] = 0x44444444;
		ht[15] = 0x44444444;
		ht[16] = 0x55555555; ht[17] = 0x31555555;
		ht[18] = 0x55555555;
		ht[19] = 0x55555555;
		ht[20] = 0x22222225;
		ht[21] = 0x22222222;
		ht[22] = 0x22222222;
		ht[23] = 0x22222222;
		ht[24] = 0x22222222;
		ht[25] = 0x22222222;
		ht[26] = 0x22222222;
		ht[27] = 0x22222222;
		ht[28] = 0x00000000;
		ht[29] = 0x00000000;
		ht[30] = 0x00000000;
		ht[31] = 0x50000000;

		hu = new int[5];
		hu[0] = 0x11105343;
		hu[1] = 0x22221111;
		hu[2] = 0x11101022;
		hu[3] = 0x13111011;
		hu[4] = 0x00001113;
		hw = StringTable.GetString(-1747265968);
		hv = 6;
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
