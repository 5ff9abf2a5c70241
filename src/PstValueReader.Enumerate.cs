/*
 * Lazily yields one factory result per secondary page, passing the page and a slice of its
 * payload.
 */
using System.Collections.Generic;

internal sealed partial class PstValueReader
{
    // Produces one value per secondary page of the node data.
    internal static IEnumerable<T> Enumerate<T>(NodeData data, PstValueReader reader, EnumeratorFactory<T> factory)
    {
        if (data.GetSecondary() == null || data.GetSecondary().Length == 0)
            yield break;

        // Strides 2 and 3 bound the slice: for example, 10 and 14 give 4 bytes from offset 10.
        var start = data.GetPrimary().GetStrides()[2];
        var length = data.GetPrimary().GetStrides()[3] - start;
        foreach (PageRecord page in data.GetSecondary())
        {
            byte[] block = ByteHelper.Slice(page.GetPayload(), start, length);
            yield return factory(data, page, block, reader);
        }
    }
}
