/// <summary>
/// Adapts MultiDecoder to IBlockWriter. Begin stores the sink, Write feeds buffers and returns
/// IsDone, End calls Finish, and results go to the sink if one is set.
/// </summary>
internal sealed class TextDecompressor : MultiDecoder, IBlockWriter
{
	private ITextSink sink;

	public TextDecompressor()
	{
	}

	public TextDecompressor(int algo)
		: base(algo)
	{
	}

	public void Begin(ITextSink resultSink)
	{
		sink = resultSink;
	}

	public bool Write(byte[] buffer, int nbytes, bool skip)
	{
		// A null buffer or a skip request feeds nothing and returns false, even if a result was
		// already found.
		if (buffer == null || skip)
			return false;

		Feed(buffer, nbytes);
		return IsDone;
	}

	public void End()
	{
		Finish();
	}

	public override void ReportResult(string matched)
	{
		if (sink != null)
		{
			sink.SetResult(matched);
		}
	}

	public bool IsAscii(byte[] buffer, int nbytes)
	{
		for (int ctr = 0; ctr < nbytes; ctr++)
		{
			if ((0x80 & buffer[ctr]) != 0)
				return false;
		}
		return true;
	}
}
