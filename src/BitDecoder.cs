internal sealed class BitDecoder : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public BitDecoder()
	{
		ht = new int[32];
		ht[0] = 0x00000002; ht[1] = 0x00000000;
		ht[2] = 0x00000000;
		ht[3] = 0x00001000;
		ht[4] = 0x00000000;
		ht[5] = 0x00000030; ht[6] = 0x00000000;
		ht[7] = 0x00000000;
		ht[8] = 0x00004000;
		ht[9] = 0x00000000; ht[10] = 0x00000000;
		ht[11] = 0x00000000;
		ht[12] = 0x00000000;
		ht[13] = 0x00000000;
		ht[14] = 0x00000000;
		ht[15] = 0x00000000;
		ht[16] = 0x22222222; ht[17] = 0x22222222;
		ht[18] = 0x22222222;
		ht[19] = 0x22222222;
		ht[20] = 0x22222222;
		ht[21] = 0x22222222;
		ht[22] = 0x22222222;
		ht[23] = 0x22222222;
		ht[24] = 0x22222222;
		ht[25] = 0x22222222;
		ht[26] = 0x22222222;
		ht[27] = 0x22222222;
		ht[28] = 0x22222222;
		ht[29] = 0x22222222;
		ht[30] = 0x22222222;
		ht[31] = 0x22222222;

		hu = new int[8];
		hu[0] = 0x00000130;
		hu[1] = 0x11111110;
		hu[2] = 0x22222211;
		hu[3] = 0x14111222;
		hu[4] = 0x11112111;
		hu[5] = 0x11111165;
		hu[6] = 0x11112111;
		hu[7] = 0x01211111;
		hw = "ISO-2022-CN";
		hv = 9;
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
