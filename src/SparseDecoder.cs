internal sealed class SparseDecoder : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hx;

	public SparseDecoder()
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
		ht[16] = 0x33332222; ht[17] = 0x44444444;
		ht[18] = 0x44444444;
		ht[19] = 0x44444444;
		ht[20] = 0x55555555;
		ht[21] = 0x55555555; ht[22] = 0x55555555;
		ht[23] = 0x55555555;
		ht[24] = 0x66666600;
		ht[25] = 0x66666666;
		ht[26] = 0x66666666;
		ht[27] = 0x66666666;
		ht[28] = unchecked((int)0x88888887);
		ht[29] = unchecked((int)0x88988888);
		ht[30] = unchecked((int)0xBBBBBBBA);
		ht[31] = 0x00FEDDDC;

		hu = new int[26];
		hu[0] = unchecked((int)0xAC111101); hu[1] = 0x345678B9;
		hu[2] = 0x11111111; hu[3] = 0x11111111;
		hu[4] = 0x22222222; hu[5] = 0x22222222;
		hu[6] = 0x11555511; hu[7] = 0x11111111;
		hu[8] = 0x11555111; hu[9] = 0x11111111;
		hu[10] = 0x11777711; hu[11] = 0x11111111;
		hu[12] = 0x11771111; hu[13] = 0x11111111;
		hu[14] = 0x11999911; hu[15] = 0x11111111;
		hu[16] = 0x11911111; hu[17] = 0x11111111;
		hu[18] = 0x11CCCC11; hu[19] = 0x11111111;
		hu[20] = 0x11C11111; hu[21] = 0x11111111;
		hu[22] = 0x111CCC11; hu[23] = 0x11111111;
		hu[24] = 0x11000011; hu[25] = 0x11111111;
		hx = StringTable.GetString(-1747265893);
		hv = 16;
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
		return hx;
	}

	public override bool IsTerminal()
	{
		return false;
	}
}
