namespace BellaVio
{
    /// <summary>
    /// Represents the MessageFlagsType.
    /// </summary>
    public enum MessageFlagsType : uint
    {
        /// <summary>
        /// The message flag has been read.
        /// </summary>
        Read = 1,
        /// <summary>
        /// The message flag has been unsent.
        /// </summary>
        Unsent = 8,
        /// <summary>
        /// The message flag will be sent again.
        /// </summary>
        Resend = 128,
        /// <summary>
        /// The message flag has been modified.
        /// </summary>
        Unmodified = 2,
        /// <summary>
        /// The message flag has been submited.
        /// </summary>
        Submitted = 4,
        /// <summary>
        /// The message flag has an attachment.
        /// </summary>
        HasAttach = 16,
        /// <summary>
        /// The message flag is from me.
        /// </summary>
        FromMe = 32,
        /// <summary>
        /// The message flag is an FAI, i.e. a hidden non-searchable email.
        /// </summary>
        FAI = 64,
        /// <summary>
        /// The message flag has been notified read.
        /// </summary>
        NotifyRead = 256,
        /// <summary>
        /// The message flag has been notified unread.
        /// </summary>
        NotifyUnread = 512,
        /// <summary>
        /// The message flag was ever read.
        /// </summary>
        EverRead = 1024,
        /// <summary>
        /// The message flag is an Internet Email.
        /// </summary>
        Internet = 0x2000,
        /// <summary>
        /// The message flag was not trusted.
        /// </summary>
        Untrusted = 0x8000

    }
}
