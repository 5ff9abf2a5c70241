using System.Text;
using System.IO;

internal sealed class StreamTextReader
{
    private bool hasResult;

    public StreamTextReader()
    {
    }
    public bool HasResult()
    {
        return hasResult;
    }
    public void SetHasResult(bool value)
    {
        hasResult = value;
    }
    /// <summary>
    /// Reads the stream in 1 KB chunks. While probing succeeds, chunks go to the decompressor; once
    /// processing reports its limit, later chunks are still read but skipped.
    /// </summary>
    public string ReadText(Stream bodyStream)
    {
        string result = null;

        TextDecompressor decompressor = new TextDecompressor();
        StringResultSink contentHandler = new StringResultSink(this);
        // The sink must be registered before any data is fed in, so that output set during Finish
        // reaches it.
        decompressor.Begin(contentHandler);

        byte[] block = new byte[1024];
        int bodyBytesRead;
        bool parseLimitTriggered = false;

        bool probing = true;

        bodyBytesRead = bodyStream.Read(block, 0, block.Length);
        while (bodyBytesRead > 0)
        {
            if (probing)
            {
                // Probing stops at the first chunk for which the probe returns false; after that
                // it is never retried.
                probing = decompressor.IsAscii(block, bodyBytesRead);
            }

            if (!probing && !parseLimitTriggered)
            {
                parseLimitTriggered = decompressor.Write(block, bodyBytesRead, false);
            }

            bodyBytesRead = bodyStream.Read(block, 0, block.Length);
        }

        decompressor.Finish();

        // If probing never ended, a fixed string is used and the reader is marked as having a result.
        if (probing)
        {
            result = StringTable.GetString(-1747259310);
            SetHasResult(true);
        }

        // When a result is marked, the sink's value replaces any fixed string set above.
        if (HasResult())
        {
            result = contentHandler.GetValue();
        }

        return result;
    }
}
