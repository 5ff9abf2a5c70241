/// <summary>
/// Receives the final text from the decompressor and marks its owning reader as having a result,
/// which makes that reader return this text.
/// </summary>
internal sealed class StringResultSink : ITextSink
{
    private StreamTextReader owner;
    private string result;

    public StringResultSink(StreamTextReader parent)
    {
        this.owner = parent;
    }
    public string GetValue()
    {
        return this.result;
    }

    private void SetValue(string value)
    {
        this.result = value;
    }

    /// <summary>
    /// The reader's result flag has to be set so that ReadText returns this value rather than null.
    /// </summary>
    public void SetResult(string text)
    {
        owner.SetHasResult(true);
        SetValue(text);
    }
}
