/// <summary>
/// Holds one string, which is null until SetText is called, and returns the last value set.
/// </summary>
internal sealed class TextHolder
{
    private string text;

    public TextHolder()
    {
    }
    public string GetText()
    {
        return this.text;
    }
    public void SetText(string text)
    {
        this.text = text;
    }        
}
