/*
 * Lazily yields the folder's mails by looking up message-class keys in the index that
 * BuildMailIndex returns, turning each catalog stored under a key into a Mail. Five exact classes
 * are read in a fixed order, then every class that begins with IPM.DocumentStore.
 */
using System;
using System.Collections.Generic;

namespace BellaVio
{
    /// <summary>
    /// Represents a Folder in a PSTFile.
    /// </summary>
    public partial class Folder
    {
        /// <summary>
        /// Gets all E-Mails in the Folder.
        /// </summary>
        public IEnumerable<Mail> Mails
        {
            get
            {
                // Iterate message classes in order.
                string messageClass = "IPM.Note";
                // Classes absent from the index are skipped. Only exact keys match, so IPM.Note
                // here does not pick up the longer classes that begin with it; those are yielded
                // only when listed below.
                if (this.BuildMailIndex().ContainsKey(messageClass))
                    foreach (var catalog in BuildMailIndex()[messageClass])
                        yield return new Mail(catalog);

                messageClass = "IPM.Note.Microsoft.Conversation.Voice";
                if (this.BuildMailIndex().ContainsKey(messageClass))
                    foreach (var catalog in BuildMailIndex()[messageClass])
                        yield return new Mail(catalog);

                messageClass = "IPM.Note.Microsoft.Missed.Voice";
                if (this.BuildMailIndex().ContainsKey(messageClass))
                    foreach (var catalog in BuildMailIndex()[messageClass])
                        yield return new Mail(catalog);

                messageClass = "IPM.Note.Microsoft.Conversation";
                if (this.BuildMailIndex().ContainsKey(messageClass))
                    foreach (var catalog in BuildMailIndex()[messageClass])
                        yield return new Mail(catalog);

                messageClass = "IPM.Note.Microsoft.Missed";
                if (this.BuildMailIndex().ContainsKey(messageClass))
                    foreach (var catalog in BuildMailIndex()[messageClass])
                        yield return new Mail(catalog);

                // A prefix match, unlike the exact lookups above, so any number of
                // IPM.DocumentStore classes are included, in the index's key order, after all five
                // fixed classes.
                foreach (var key in BuildMailIndex().Keys)
                {
                    if (key.StartsWith("IPM.DocumentStore"))
                        foreach (var catalog in BuildMailIndex()[key])
                            yield return new Mail(catalog);
                }

            }
        }
    }
}
