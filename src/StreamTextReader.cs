using System.Text;
using System.IO;

internal sealed class StreamTextReader
{
    private bool failed;

    public StreamTextReader()
    {
    }
    public bool IsFailed()
    {
        return failed;
    }
    public void SetFailed(bool value)
    {
        failed = value;
    }
    /// <summary>
    /// Reads the stream in 1 KB chunks. While probing succeeds, chunks go to the decompressor; once
    /// processing reports its limit, later chunks are still read but skipped.
    /// </summary>
    public string ReadText(Stream bodyStream)
    {
        string result;
        result = null;

        int prettyOutput;
        prettyOutput = 0;

        TextDecompressor decompressor = new TextDecompressor(prettyOutput);
        StringResultSink contentHandler = new StringResultSink(this);
        // The sink must be registered before any data is fed in, so that output set during Finish
        // reaches it.
        decompressor.Begin(contentHandler);

        byte[] block = new byte[1024];
        int bodyBytesRead;
        bool parseLimitTriggered;
        parseLimitTriggered = false;

        bool testMode;
        testMode = true;

        bodyBytesRead = bodyStream.Read(block, 0, block.Length);
        while (bodyBytesRead > 0)
        {
            if (testMode)
            {
                // Probing stops at the first chunk for which the probe returns false; after that
                // it is never retried.
                testMode = decompressor.IsAscii(block, bodyBytesRead);
            }

            if (!testMode && !parseLimitTriggered)
            {
                parseLimitTriggered = decompressor.Write(block, bodyBytesRead, false);
            }

            bodyBytesRead = bodyStream.Read(block, 0, block.Length);
        }

        decompressor.Finish();

        // If probing never ended, a fixed string is used and the reader is marked failed.
        if (testMode)
        {
            result = StringTable.GetString(-1747259310);
            SetFailed(true);
        }

        // When failed is set, the sink's value replaces any fixed string set above.
        if (IsFailed())
        {
            result = contentHandler.GetValue();
        }

        return result;
    }
}
