/// <summary>
/// Steps a byte-driven state machine. A byte's class is nibble b&amp;7 of patterns[b&gt;&gt;3], and
/// the next state is nibble state × GetCodeCount() + class of the packed codes.
/// </summary>
internal abstract class DecoderBase
{
	public abstract int[] GetPatterns();

	public abstract int[] GetCodes();

	public abstract int GetCodeCount();

	public abstract string GetLabel();

	public abstract bool IsTerminal();

	public static byte NextState(DecoderBase decoder, byte b, byte state)
	{
		int[] patterns = decoder.GetPatterns();
		int cls = (patterns[b >> 3] >> ((b & 7) * 4)) & 0xF;
		int index = state * decoder.GetCodeCount() + cls;
		int[] codes = decoder.GetCodes();
		return (byte)((codes[index >> 3] >> ((index & 7) * 4)) & 0xF);
	}
}
