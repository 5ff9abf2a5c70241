internal sealed class CountDecoder : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public CountDecoder()
	{
		ht = new int[32];
		ht[0] = 0x22222221; ht[1] = 0x00222222;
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
		ht[16] = 0x22222202; ht[17] = 0x01012122;
		ht[18] = 0x22222220;
		ht[19] = 0x11012122;
		ht[20] = 0x22222222;
		ht[21] = 0x22222222;
		ht[22] = 0x22222222;
		ht[23] = 0x22222222;
		ht[24] = 0x11111111;
		ht[25] = 0x11111111;
		ht[26] = 0x21111111;
		ht[27] = 0x11111111;
		ht[28] = 0x11111111;
		ht[29] = 0x11111111;
		ht[30] = 0x21111111;
		ht[31] = 0x11111111;

		hu = new int[3];
		hu[0] = 0x22111031;
		hu[1] = 0x14510412;
		hu[2] = 0x00000041;
		hw = "windows-1252";
		hv = 3;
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
