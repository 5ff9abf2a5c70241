internal sealed class TableSetB : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public TableSetB()
	{
		ht = new int[32];
		ht[0] = 0x22222222; ht[1] = 0x00222222;
		ht[2] = 0x22222222;
		ht[3] = 0x22220222;
		ht[4] = 0x22222222;
		ht[5] = 0x22222222; ht[6] = 0x22222222;
		ht[7] = 0x22222222;
		ht[8] = 0x22222222;
		ht[9] = 0x22222222; ht[10] = 0x22222222;
		ht[11] = 0x22222222;
		ht[12] = 0x22222222;
		ht[13] = 0x22222222;
		ht[14] = 0x22222222;
		ht[15] = 0x22222222;
		ht[16] = 0x00000000; ht[17] = 0x06000000;
		ht[18] = 0x00000000;
		ht[19] = 0x00000000;
		ht[20] = 0x44444430;
		ht[21] = 0x11111155;
		ht[22] = 0x11111111;
		ht[23] = 0x11111111;
		ht[24] = 0x33331311;
		ht[25] = 0x33333333;
		ht[26] = 0x33333333;
		ht[27] = 0x33333333;
		ht[28] = 0x33333333;
		ht[29] = 0x33333333;
		ht[30] = 0x33333333;
		ht[31] = 0x03333333;

		hu = new int[6];
		hu[0] = 0x14333011;
		hu[1] = 0x22111111;
		hu[2] = 0x10122222;
		hu[3] = 0x11111000;
		hu[4] = 0x00101115;
		hu[5] = 0x00000010;
		hw = "x-euc-tw";
		hv = 7;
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
