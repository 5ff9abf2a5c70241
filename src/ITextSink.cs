/// <summary>
/// Contract for handing a finished string result to a receiver through SetResult.
/// </summary>
internal interface ITextSink
{
    void SetResult(string value);
}
