internal sealed class TailDecoder : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public TailDecoder()
	{
		ht = new int[32];
		ht[0] = 0x00000000; ht[1] = 0x00200100;
		ht[2] = 0x00000000;
		ht[3] = 0x00003000;
		ht[4] = 0x00000000;
		ht[5] = 0x00333330; ht[6] = 0x00000000;
		ht[7] = 0x00000000;
		ht[8] = 0x00000000;
		ht[9] = 0x00000000; ht[10] = 0x00000000;
		ht[11] = 0x00000000;
		ht[12] = 0x00000000;
		ht[13] = 0x00000000;
		ht[14] = 0x00000000;
		ht[15] = 0x00000000;
		ht[16] = 0x00000000; ht[17] = 0x00000000;
		ht[18] = 0x00000000;
		ht[19] = 0x00000000;
		ht[20] = 0x00000000;
		ht[21] = 0x00000000;
		ht[22] = 0x00000000;
		ht[23] = 0x00000000;
		ht[24] = 0x00000000;
		ht[25] = 0x00000000;
		ht[26] = 0x00000000;
		ht[27] = 0x00000000;
		ht[28] = 0x00000000;
		ht[29] = 0x00000000;
		ht[30] = 0x00000000;
		ht[31] = 0x54000000;

		hu = new int[7];
		hu[0] = 0x11341775;
		hu[1] = 0x22221111;
		hu[2] = 0x11666622;
		hu[3] = 0x66266666;
		hu[4] = 0x17756666;
		hu[5] = 0x66616685;
		hu[6] = 0x00116666;
		hw = "UTF-16BE";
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
		return true;
	}
}
