/*
 * Pairs an open stream with its file object and closes the stream on Dispose. Both references are
 * then cleared, so a second Dispose only clears the file again.
 */
using System;
using System.IO;

internal sealed class PageStream : IDisposable
{
	private Stream stream;
	private BellaVio.PstFile pstFile;

	public PageStream(Stream stream, BellaVio.PstFile pstFile)
	{
		SetStream(stream);
		SetPstFile(pstFile);
	}

	public Stream GetStream()
	{
		return stream;
	}

	private void SetStream(Stream value)
	{
		stream = value;
	}

	public BellaVio.PstFile GetPstFile()
	{
		return pstFile;
	}

	private void SetPstFile(BellaVio.PstFile value)
	{
		pstFile = value;
	}

	public void Dispose()
	{
		if (GetStream() != null)
		{
			GetStream().Close();
			SetStream(null);
		}

		SetPstFile(null);
	}
}
