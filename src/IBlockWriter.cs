/// <summary>
/// Chunked writer contract: Begin takes a text sink, and Write gets bytes, a count and an isLast
/// flag.
/// </summary>
internal interface IBlockWriter
{
    void Begin(ITextSink sink);
    bool Write(byte[] data, int count, bool isLast);
    void End();
}
