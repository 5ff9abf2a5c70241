internal sealed class TableSetD : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public TableSetD()
	{
		ht = new int[32];
		ht[0] = 0x11111111; ht[1] = 0x00111111;
		ht[2] = 0x11111111;
		ht[3] = 0x11110111;
		ht[4] = 0x11111111;
		ht[5] = 0x11111111; ht[6] = 0x33333333;
		ht[7] = 0x11111133;
		ht[8] = 0x22222222;
		ht[9] = 0x22222222; ht[10] = 0x22222222;
		ht[11] = 0x22222222;
		ht[12] = 0x22222222;
		ht[13] = 0x22222222;
		ht[14] = 0x22222222;
		ht[15] = 0x42222222;
		ht[16] = 0x66666665; ht[17] = 0x66666666;
		ht[18] = 0x66666666;
		ht[19] = 0x66666666;
		ht[20] = 0x66666666;
		ht[21] = 0x66666666;
		ht[22] = 0x66666666;
		ht[23] = 0x66666666;
		ht[24] = 0x66666666;
		ht[25] = 0x66666666;
		ht[26] = 0x66666666;
		ht[27] = 0x66666666;
		ht[28] = 0x66666666;
		ht[29] = 0x66666666;
		ht[30] = 0x66666666;
		ht[31] = 0x06666666;

		hu = new int[6];
		hu[0] = 0x13000001;
		hu[1] = 0x22111111;
		hu[2] = 0x01122222;
		hu[3] = 0x11110014;
		hu[4] = 0x12111511;
		hu[5] = 0x00000011;
		hw = StringTable.GetString(-1747265991);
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
