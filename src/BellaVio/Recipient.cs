using System;

namespace BellaVio
{
    /// <summary>
    /// Represents a Recipient.
    /// </summary>
    public class Recipient
    {
        internal string ProtocolName;
        internal string ExchangeEmail;
        internal string SmtpEmail;
        internal string AccountNameRaw;

        #region properties

        private string _Name;

        /// <summary>
        /// Gets Name.
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// Sets Name.
        /// </summary>
        internal void SetName(string value)
        {
            _Name = value;
        }

        private RecipientType _RecipientType;

        /// <summary>
        /// Gets RecipientType.
        /// </summary>
        public RecipientType RecipientType
        {
            get { return _RecipientType; }
        }

        /// <summary>
        /// Sets RecipientType.
        /// </summary>
        internal void SetRecipientType(RecipientType value)
        {
            _RecipientType = value;
        }

        /// <summary>
        /// Gets AccountName.
        /// </summary>
        public string AccountName
        {
            get
            {
                // AccountNameRaw, read from key 0x3A00, wins. Otherwise the text after the last
                // slash of the Exchange address is used.
                string r = null;

                // If we have an account name, use that.
                if (!string.IsNullOrEmpty(this.AccountNameRaw))
                    r = this.AccountNameRaw;
                else if (!string.IsNullOrEmpty(this.EmailExchange))
                {
                    // Use internal Exchange email if we have it
                    int at_pos = this.EmailExchange.LastIndexOf("/");
                    if (at_pos > 0)
                        r = this.EmailExchange.Substring(at_pos + 1);
                }

                return r;
            }
        }

        /// <summary>
        /// Gets SendEmailProtocol.
        /// </summary>
        public EmailProtocolType SendEmailProtocol
        {
            get
            {
                var r = EmailProtocolType.Unknown;

                // If it's a Microsoft Exchange email, return so.
                if (ProtocolName == "EX")
                    r = EmailProtocolType.Exchange;
                else if (ProtocolName == "SMTP" || ProtocolName == "SIP")
                    // If it sends via smtp or sip return that
                    r = EmailProtocolType.Smtp;

                return r;
            }
        }

        /// <summary>
        /// Gets EmailExchange.
        /// </summary>
        public string EmailExchange
        {
            get
            {
                string r = null;

                // Return email address that would deliver via Exchange.
                if (SendEmailProtocol == EmailProtocolType.Exchange)
                    r = ExchangeEmail;

                return r;
            }
        }

        /// <summary>
        /// Gets EmailSmtp.
        /// </summary>
        public string EmailSmtp
        {
            get
            {
                string r = null;

                // An empty string is treated the same as null, so the fallback is used.
                if (!string.IsNullOrEmpty(this.SmtpEmail))   // First try the SMTP address
                    r = this.SmtpEmail;
                else if (SendEmailProtocol == EmailProtocolType.Smtp)   // Then try Exchange Email Address, if it was sent via SMTP.
                    r = this.ExchangeEmail;

                return r;
            }
        }

        /// <summary>
        /// Gets Email.
        /// </summary>
        public string Email
        {
            get
            {
                if (!string.IsNullOrEmpty(EmailSmtp))
                    return EmailSmtp;

                return EmailExchange;
            }
        }
        #endregion

        /// <summary>
        /// Runs ToString.
        /// </summary>
        // @return ToString.
        public override string ToString()
        {
            return string.Format("{0}<{1}>", Name, Email);
        }
    }
}
