namespace BellaVio
{
    /// <summary>
    /// Indicates the email protocol by which the address was sent.
    /// </summary>
    public enum EmailProtocolType : int 
    {
        /// <summary>
        /// No email address or unknown transport protocol was used.
        /// </summary>
        Unknown = 0, 
        /// <summary>
        /// The Microsoft Exchange protocol was determined to be 
        /// the protocol of transport based on the MAPI metadata.
        /// </summary>
        Exchange = 1, 
        /// <summary>
        /// The SMTP email protocol was determined to be the protocol of
        /// transport based on the MAPI metadata.
        /// </summary>
        Smtp = 2
    }
}
