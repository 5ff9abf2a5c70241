/*
 * Builds the expected and actual folder trees the store tests compare. Read walks the Folder
 * objects depth first. Expected rebuilds the same shape from the indented text in output.txt, so
 * both produce "depth name" entries and subject lists keyed by "/"-joined folder paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BellaVio;

// PstFile(path) opens a store without sharing it, and PstFile.DefaultHtmlEncoding is static: test
// classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The stores of pst-extractor@1.12.0 and the tree that another reader printed for them (output.txt).
internal static class TestData
{
    public const string Enron = "enron.pst";
    public const string Ost = "pstextractortest@outlook.com.ost";

    public static string PathOf(string name)
    {
        // Single throws unless the test assembly carries exactly one metadata entry with key
        // TestDataDir.
        string dir = typeof(TestData).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "TestDataDir").Value;
        return Path.Combine(dir, name);
    }

    public static IEnumerable<Mail> AllMails(IEnumerable<Folder> folders)
    {
        // Yields a folder's own mails before those of its subfolders, recursively.
        return folders.SelectMany(f => f.Mails.Concat(AllMails(f.Folders)));
    }

    // Folders as "depth name" in tree order, and the subjects listed under each folder path.
    public sealed class Tree
    {
        public List<string> Folders = new List<string>();
        public Dictionary<string, List<string>> Subjects = new Dictionary<string, List<string>>();
    }

    public static Tree Read(IEnumerable<Folder> folders)
    {
        Tree tree = new Tree();
        Read(folders, 0, "", tree);
        return tree;
    }

    private static void Read(IEnumerable<Folder> folders, int depth, string parent, Tree tree)
    {
        foreach (Folder folder in folders)
        {
            string path = parent + "/" + folder.Name;
            tree.Folders.Add(depth + " " + folder.Name);
            // A null subject becomes empty and subjects are trimmed, as in Expected. A repeated
            // path replaces the earlier list.
            tree.Subjects[path] = folder.Mails.Select(m => (m.Subject ?? "").Trim()).ToList();
            Read(folder.Folders, depth + 1, path, tree);
        }
    }

    public static Tree Expected(string store)
    {
        Tree tree = new Tree();
        List<string> path = new List<string>();
        string[] lines = File.ReadAllLines(PathOf("output.txt"));
        // Skips the store's name line and the one after it.
        int start = Array.IndexOf(lines, "./testdata/" + store) + 2;
        for (int i = start; !lines[i].Contains(" processed in "); i++)
        {
            int mark = lines[i].IndexOf("|- ");
            // Each level indents by three characters, so "   |- Inbox" has its mark at 3 and depth
            // 1.
            int depth = mark / 3;
            string text = lines[i].Substring(mark + 3);
            if (text.StartsWith("Sender: "))
            {
                // A mail line sits one level below its folder. A mail at depth 2 takes two path
                // parts, such as "/Top/Inbox", and its subject is the text after the 10-character
                // ", Subject:".
                tree.Subjects[string.Concat(path.Take(depth).Select(p => "/" + p))].Add(text.Substring(text.IndexOf(", Subject:") + 10).Trim());
                continue;
            }
            // Drops deeper names left by the previous branch before adding this folder.
            path.RemoveRange(depth, path.Count - depth);
            path.Add(text);
            tree.Folders.Add(depth + " " + text);
            tree.Subjects[string.Concat(path.Select(p => "/" + p))] = new List<string>();
        }
        return tree;
    }
}
