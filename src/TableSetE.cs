internal sealed class TableSetE : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public TableSetE()
	{
		ht = new int[32];
		ht[0] = 0x00000001; ht[1] = 0x00000000;
		ht[2] = 0x00000000;
		ht[3] = 0x00001000;
		ht[4] = 0x00000000;
		ht[5] = 0x00000000; ht[6] = 0x00000000;
		ht[7] = 0x00000000;
		ht[8] = 0x00000000;
		ht[9] = 0x00000000; ht[10] = 0x00000000;
		ht[11] = 0x00000000;
		ht[12] = 0x00000000;
		ht[13] = 0x00000000;
		ht[14] = 0x00000000;
		ht[15] = 0x02504000;
		ht[16] = 0x11111111; ht[17] = 0x11111111;
		ht[18] = 0x11111111;
		ht[19] = 0x11111111;
		ht[20] = 0x11111111;
		ht[21] = 0x11111111;
		ht[22] = 0x11111111;
		ht[23] = 0x11111111;
		ht[24] = 0x11111111;
		ht[25] = 0x11111111;
		ht[26] = 0x11111111;
		ht[27] = 0x11111111;
		ht[28] = 0x11111111;
		ht[29] = 0x11111111;
		ht[30] = 0x11111111;
		ht[31] = 0x11111111;

		hu = new int[6];
		hu[0] = 0x11000310;
		hu[1] = 0x22221111;
		hu[2] = 0x14001122;
		hu[3] = 0x14551615;
		hu[4] = 0x14144414;
		hu[5] = 0x00000024;
		hw = "HZ-GB-2312";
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
