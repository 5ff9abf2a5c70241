namespace BellaVio
{
    /// <summary>
    /// Represents the type of a MailItem.
    /// </summary>
    public enum MailItemType : int
    {
        // Unknown.
        Unknown = 0,
        // Standard Mail.
        Mail = 1,
        // A Conversation (Indicates that some E-Mails are Children).
        Conversation = 2,
        // A Missed Conversation (Indicates that some E-Mails are Children).
        MissedConversation = 3,
        // A Voice Call.
        VoiceCall = 4,
        // A Missed Voice Call.
        MissedVoiceCall = 5,
        // A Document Storage.
        DocumentStorage = 6
    }
}
