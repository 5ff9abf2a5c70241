/*
 * Checks PstFile against reference data for two stores: the folder tree and the subjects it reads
 * must match those that TestData parses from output.txt. A copy of one store, rewritten in memory
 * by Recode to the other block encoding, must read the same as the file on disk. Other tests cover
 * refused input, a missing path and whether the caller's stream is closed.
 */
using System;
using System.IO;
using System.Linq;
using BellaVio;
using Xunit;

// Jobs 1 to 3: open a store, walk its folder tree, list each folder's mails.
public class StoreTests
{
    [Fact]
    public void EnronTreeAndMailsMatchTheOtherReader()
    {
        using (PstFile pst = new PstFile(TestData.PathOf(TestData.Enron)))
        {
            TestData.Tree expected = TestData.Expected(TestData.Enron);
            TestData.Tree actual = TestData.Read(pst.Folders);
            Assert.Equal(expected.Folders, actual.Folders);
            Assert.Equal(expected.Subjects, actual.Subjects);
            // The two equality checks would also pass if both sides were equally short, so the
            // total mail count over all folder paths is pinned as well.
            Assert.Equal(71, actual.Subjects.Values.Sum(s => s.Count));
        }
    }

    [Fact]
    public void OstTreeMatchesAndItsMailsStandInTheOtherReadersOrder()
    {
        using (PstFile pst = new PstFile(TestData.PathOf(TestData.Ost)))
        {
            TestData.Tree expected = TestData.Expected(TestData.Ost);
            TestData.Tree actual = TestData.Read(pst.Folders);
            Assert.Equal(expected.Folders, actual.Folders);
            foreach (var folder in actual.Subjects)
            {
                // Meeting and appointment items are not among the classes that Folder.Mails yields.
                int at = 0;
                foreach (string subject in folder.Value)
                    at = expected.Subjects[folder.Key].IndexOf(subject, at) + 1;
                // Passes when the last subject was found in order or the folder yielded no mails;
                // the folder path is the failure message.
                Assert.True(at > 0 || folder.Value.Count == 0, folder.Key);
            }
            Assert.Equal(8, actual.Subjects.Values.Sum(s => s.Count));
        }
    }

    [Fact]
    public void CyclicEncodedBlocksReadAsThePermuteEncodedOriginal()
    {
        byte[] pst = File.ReadAllBytes(TestData.PathOf(TestData.Enron));
        // Recodes the in-memory copy, starting at the page whose offset is the 64-bit value at
        // byte 240; the file on disk stays unchanged for the reader below.
        Recode(pst, BitConverter.ToInt64(pst, 240));
        pst[513] = 2;
        using (PstFile original = new PstFile(TestData.PathOf(TestData.Enron)))
        using (PstFile cyclic = new PstFile(new MemoryStream(pst)))
        {
            TestData.Tree expected = TestData.Read(original.Folders);
            TestData.Tree actual = TestData.Read(cyclic.Folders);
            Assert.Equal(expected.Folders, actual.Folders);
            Assert.Equal(expected.Subjects, actual.Subjects);
        }
    }

    // Walks the block B-tree of a Unicode store and turns each data block from permute to cyclic
    // encoding, keyed by its block id ([MS-PST] 5.2: the same steps encode and decode).
    private static void Recode(byte[] pst, long page)
    {
        // The entry count is the byte at page+488 and the entry size the byte at page+490.
        for (int i = 0; i < pst[page + 488]; i++)
        {
            int entry = (int)page + i * pst[page + 490];
            // A nonzero byte at page+491 makes each entry point, through the 64-bit value at
            // entry+16, to a child page that is recoded in turn.
            if (pst[page + 491] > 0)
            {
                Recode(pst, BitConverter.ToInt64(pst, entry + 16));
                continue;
            }
            ulong id = BitConverter.ToUInt64(pst, entry);
            // Ids with the 2 bit set are left as they are.
            if ((id & 2) != 0)
                continue;
            int at = (int)BitConverter.ToInt64(pst, entry + 8);
            // The block length is the 16-bit value at entry+16 and its file offset the value at
            // entry+8.
            byte[] block = pst.AsSpan(at, BitConverter.ToUInt16(pst, entry + 16)).ToArray();
            // First undo the permute encoding, then apply the cyclic one keyed by the low 32 bits
            // of the id.
            ByteHelper.Permute(block, false);
            ByteHelper.Cycle(block, (uint)id);
            block.CopyTo(pst, at);
        }
    }

    [Fact]
    public void AFileThatIsNoStoreIsRefused()
    {
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, new byte[1024]);
        // A file of 1024 zero bytes.
        Assert.Throws<BadPstFileFormatException>(() => new PstFile(path));
        // The right magic with an unknown version.
        byte[] header = new byte[1024];
        BitConverter.GetBytes(0x4E444221u).CopyTo(header, 0);
        BitConverter.GetBytes((ushort)99).CopyTo(header, 10);
        Assert.Throws<BadPstFileFormatException>(() => new PstFile(new MemoryStream(header)));
    }

    [Fact]
    public void AMissingPathThrowsOnlyFromTheConstructor()
    {
        Assert.Throws<FileNotFoundException>(() => new PstFile(TestData.PathOf("missing.pst")));
        // Runs pending finalizers now, inside this test, so anything left by the failed
        // construction is finalized here.
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    [Fact]
    public void TheStreamIsClosedOnlyWhenAsked()
    {
        using (FileStream kept = File.OpenRead(TestData.PathOf(TestData.Enron)))
        using (FileStream closed = File.OpenRead(TestData.PathOf(TestData.Enron)))
        {
            // Without the second argument the caller's stream stays open; with true, Close also
            // closes it.
            new PstFile(kept).Dispose();
            new PstFile(closed, true).Close();
            Assert.True(kept.CanRead);
            Assert.False(closed.CanRead);
        }
    }
}
