// STAND-IN, not the product's string table. The product keeps its own strings (exception texts,
// ToString() formats, charset labels, the RTF dictionary) hidden behind numeric ids. By rule none of
// them is decoded here and no plain text takes their place: GetString returns the id's digits.
internal static class StringTable
{
    public static string GetString(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
