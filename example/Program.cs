using System;
using System.Collections.Generic;
using BellaVio;

// Prints the folder tree of the store named on the command line, with each mail's sender and subject.
class Program
{
    static void Main(string[] args)
    {
        using (PstFile pst = new PstFile(args[0]))
            Print(pst.Folders, " ");
    }

    static void Print(IEnumerable<Folder> folders, string indent)
    {
        foreach (Folder folder in folders)
        {
            Console.WriteLine("{0}|- {1} ({2})", indent, folder.Name, folder.ContentCount);
            Print(folder.Folders, indent + "|  ");
            foreach (Mail mail in folder.Mails)
                Console.WriteLine("{0}|  |- Sender: {1}, Subject: {2}", indent, mail.SenderName, mail.Subject);
        }
    }
}
