namespace BellaVio
{
    /// <summary>
    /// Represents the RecipientType.
    /// </summary>
    public enum RecipientType : int
    {
        /// <summary>
        /// These values match the raw numbers read from key 0x0C15. Any other number casts to an
        /// unnamed value.
        /// </summary>
        Sender = 0, To = 1, Cc = 2, Bcc = 3
    }
}
