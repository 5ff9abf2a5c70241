internal sealed class TableSetC : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public TableSetC()
	{
		ht = new int[32];
		ht[0] = 0x11111111; ht[1] = 0x00111111;
		ht[2] = 0x11111111;
		ht[3] = 0x11110111;
		ht[4] = 0x11111111;
		ht[5] = 0x11111111; ht[6] = 0x11111111;
		ht[7] = 0x11111111;
		ht[8] = 0x11111111;
		ht[9] = 0x11111111; ht[10] = 0x11111111;
		ht[11] = 0x11111111;
		ht[12] = 0x11111111;
		ht[13] = 0x11111111;
		ht[14] = 0x11111111;
		ht[15] = 0x11111111;
		ht[16] = 0x00000000; ht[17] = 0x00000000;
		ht[18] = 0x00000000;
		ht[19] = 0x00000000;
		ht[20] = 0x22222220;
		ht[21] = 0x33333322;
		ht[22] = 0x22222222;
		ht[23] = 0x22222222;
		ht[24] = 0x22222222;
		ht[25] = 0x22222222;
		ht[26] = 0x22222222;
		ht[27] = 0x22222222;
		ht[28] = 0x22222222;
		ht[29] = 0x22222222;
		ht[30] = 0x22222222;
		ht[31] = 0x02222222;

		hu = new int[2];
		hu[0] = 0x11111301;
		hu[1] = 0x00112222;
		hw = "GB2312";
		hv = 4;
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
