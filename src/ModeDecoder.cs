internal sealed class ModeDecoder : DecoderBase
{
	private static int[] ht;
	private static int[] hu;
	private static int hv;
	private static string hw;

	public ModeDecoder()
	{
		ht = new int[32];
		ht[0] = 0x11111110; ht[1] = 0x00111111;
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
		ht[16] = 0x33333333; ht[17] = 0x33333333;
		ht[18] = 0x33333333;
		ht[19] = 0x33333333;
		ht[20] = 0x22222224;
		ht[21] = 0x22222222;
		ht[22] = 0x22222222;
		ht[23] = 0x22222222;
		ht[24] = 0x22222222;
		ht[25] = 0x22222222;
		ht[26] = 0x22222222;
		ht[27] = 0x22222222;
		ht[28] = 0x33333333;
		ht[29] = 0x44455333;
		ht[30] = 0x44444444;
		ht[31] = 0x00044444;

		hu = new int[3];
		hu[0] = 0x11113001;
		hu[1] = 0x22221111;
		hu[2] = 0x00001122;
		hw = "Shift_JIS";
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
