using System;
using System.Collections.Generic;
using System.Text;

namespace BellaVio
{
    /// <summary>
    /// Represent contents of an E-mail in the PST file.
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// Every read goes through this catalog, so it must be set before any init method runs;
        /// both constructors assign it first.
        /// </summary>
        private PageCatalog _Catalog;       // Represents the source E-mail. Never NULL.
        /// <summary>
        /// Decides where get_ByteProperty reads from: this record when set, otherwise the catalog's
        /// node.
        /// </summary>
        private MessageRecord _BlockNode;   // The record for the source E-mail.
                                            // NULL when this is the root Mail.
                                            //      In that case, we must read with the catalog's node.

        // Delegates for reading grouped properties if they are requested.
        private delegate string TextContentProvider();
        private delegate byte[] ByteContentProvider();
        /// <summary>
        /// Body readers are stored and only called on first access, so building a Mail never reads
        /// the body blocks.
        /// </summary>
        TextContentProvider _GetContent;
        TextContentProvider _GetContentRtf;
        ByteContentProvider _GetContentHtmlRaw;

        private string _TransportHeader;        // 0x007D
        private string _SenderName;                     // 0x0042
        private string _SenderEmailAddressType;         // 0x0C1E  E.g. "SMTP"
        private string _SenderEmailSmtp;                // 0x5D01
        private string _SenderEmailExchange;            // 0x0C1F
        private string _MessageClass;                   // 0x001A  [ Mail, Conv, ConvMissed, VoiceCall, VoiceCallMissed, Doc ]
        private uint _MessageFlags;                     // 0x0E07  [ Read, Unsent, Resend, Unmodified, Submitted, HasAttach, FromMe, FAI, NotifyRead, NotifyUnread, EverRead, Internet, Untrusted ]
        private uint _MessageSize;                      // 0x0E08
        private uint _MessageStatus;                    // 0x0E17
        private DateTime _CreationTime;                 // 0x3007
        private DateTime _LastModificationTime;         // 0x3008
        private DateTime _DeliveryTime;                 // 0x0E06
        private string _ConversationTopic;              // 0x0070
        private string _Subject;                        // 0x0037
        private ImportanceType _Importance;             // 0x0017  [ Low, Normal, High ]
        private string _ToLine;                         // 0x0E04
        private string _CcLine;                         // 0x0E03
        private string _BccLine;                        // 0x0E02
        /// <summary>
        /// Replaced by init_recipient_list when a recipient table is found; otherwise it stays the
        /// empty array set during init.
        /// </summary>
        private IEnumerable<Recipient> _Recipients;     // Provides access to the real recipient list.

        private string _Content;                // 0x1000; Plain text
        private string _ContentRtf;             // 0x1009; RTF
        private byte[] _ContentHtmlRaw;         // 0x1013; HTML
        private Encoding _ContentHtmlEncoding;  // Detected from the HTML.

        // INTERNAL: Used to initialize a root Mail.
        internal Mail(PageCatalog catalog)
        {
            _Catalog = catalog;
            // Must run after _Catalog is assigned, because init_root reads the node through it.
            init_root();
        }

        // INTERNAL: Used to initialize a recipient Mail.
        internal Mail(PageCatalog catalog, MessageRecord record)
        {
            _Catalog = catalog;
            // Assigned before init_recipient so that get_ByteProperty reads values from this
            // record rather than from the catalog's node.
            _BlockNode = record;
            init_recipient(record);
        }

        private void init_recipient(MessageRecord record)
        {
            // Set before the properties are read so Recipients is never null, even when no
            // recipient table is found.
            SetRecipients(new Recipient[0]);   // Initialize empty recipient list.
            set_properties(record);
        }
        #region getters/setters

        /// <summary>
        /// Gets TransportHeader.
        /// </summary>
        public string TransportHeader
        {
            get { return _TransportHeader; }
        }


        /// <summary>
        /// Gets SenderName.
        /// </summary>
        public string SenderName
        {
            get { return _SenderName; }
        }

        // Sets SenderName.
        private void SetSenderName(string value)
        {
            _SenderName = value;
        }

        /// <summary>
        /// Gets MessageClass.
        /// </summary>
        public string MessageClass
        {
            get { return _MessageClass; }
        }

        /// <summary>
        /// Sets MessageClass.
        /// </summary>
        private void SetMessageClass(string value)
        {
            _MessageClass = value;
        }

        /// <summary>
        /// Gets MessageFlags.
        /// </summary>
        public uint MessageFlags
        {
            get { return _MessageFlags; }
        }

        /// <summary>
        /// Sets MessageFlags.
        /// </summary>
        private void SetMessageFlags(uint value)
        {
            _MessageFlags = value;
        }

        /// <summary>
        /// Gets MessageSize.
        /// </summary>
        public uint MessageSize
        {
            get { return _MessageSize; }
        }

        /// <summary>
        /// Sets MessageSize.
        /// </summary>
        private void SetMessageSize(uint value)
        {
            _MessageSize = value;
        }

        public uint MessageStatus
        {
            get { return _MessageStatus; }
        }

        private void SetMessageStatus(uint value)
        {
            _MessageStatus = value;
        }

        /// <summary>
        /// Gets CreationTime.
        /// </summary>
        public DateTime CreationTime
        {
            get { return _CreationTime; }
        }

        /// <summary>
        /// Sets CreationTime.
        /// </summary>
        private void SetCreationTime(System.DateTime value)
        {
            _CreationTime = value;
        }

        /// <summary>
        /// Gets LastModificationTime.
        /// </summary>
        public DateTime LastModificationTime
        {
            get { return _LastModificationTime; }
        }

        /// <summary>
        /// Sets LastModificationTime.
        /// </summary>
        private void SetLastModificationTime(System.DateTime value)
        {
            _LastModificationTime = value;
        }

        /// <summary>
        /// Gets DeliveryTime.
        /// </summary>
        public DateTime DeliveryTime
        {
            get { return _DeliveryTime; }
        }

        /// <summary>
        /// Sets DeliveryTime.
        /// </summary>
        private void SetDeliveryTime(System.DateTime value)
        {
            _DeliveryTime = value;
        }

        /// <summary>
        /// Gets ConversationTopic.
        /// </summary>
        public string ConversationTopic
        {
            get { return _ConversationTopic; }
        }

        /// <summary>
        /// Sets ConversationTopic.
        /// </summary>
        private void SetConversationTopic(string value)
        {
            _ConversationTopic = value;
        }

        /// <summary>
        /// Gets Subject.
        /// </summary>
        public string Subject
        {
            get { return _Subject; }
        }

        /// <summary>
        /// Sets Subject.
        /// </summary>
        private void SetSubject(string value)
        {
            _Subject = value;
        }

        /// <summary>
        /// Gets Importance.
        /// </summary>
        public ImportanceType Importance
        {
            get { return _Importance; }
        }

        /// <summary>
        /// Sets Importance.
        /// </summary>
        private void SetImportance(ImportanceType value)
        {
            _Importance = value;
        }

        /// <summary>
        /// Gets ToLine. NULL means that it is not specified.
        /// </summary>
        public string ToLine
        {
            get { return _ToLine; }
        }

        /// <summary>
        /// Sets ToLine.
        /// </summary>
        private void SetToLine(string value)
        {
            _ToLine = value;
        }

        /// <summary>
        /// Gets CcLine. NULL means that it is not specified.
        /// </summary>
        public string CcLine
        {
            get { return _CcLine; }
        }

        /// <summary>
        /// Sets CcLine.
        /// </summary>
        private void SetCcLine(string value)
        {
            _CcLine = value;
        }

        /// <summary>
        /// Gets BccLine. NULL means that it is not specified.
        /// </summary>
        public string BccLine
        {
            get { return _BccLine; }
        }

        /// <summary>
        /// Sets BccLine.
        /// </summary>
        private void SetBccLine(string value)
        {
            _BccLine = value;
        }

        /// <summary>
        /// Gets Recipients.
        /// </summary>
        public IEnumerable<Recipient> Recipients
        {
            get { return _Recipients; }
        }

        /// <summary>
        /// Sets Recipients.
        /// </summary>
        private void SetRecipients(IEnumerable<Recipient> value)
        {
            _Recipients = value;
        }

        /// <summary>
        /// Returns the EmailProtocolType that is indicated by the SenderEmailAddressType.
        /// </summary>
        public EmailProtocolType SendEmailProtocol
        {
            get
            {
                // Any other address type, including null, maps to Unknown.
                EmailProtocolType r = EmailProtocolType.Unknown;
                if (this._SenderEmailAddressType == "EX")
                    r = EmailProtocolType.Exchange;
                else if (this._SenderEmailAddressType == "SMTP")
                    r = EmailProtocolType.Smtp;
                return r;
            }
        }
        public string SenderEmailExchange
        {
            get
            {
                // Null for SMTP or unknown senders, even if the raw Exchange field holds a value.
                string r = null;

                // Only Exchange returns a value here.
                if (SendEmailProtocol == EmailProtocolType.Exchange)
                    r = _SenderEmailExchange;

                return r;
            }
        }

        /// <summary>
        /// Returns the SMTP address that the email was sent from, consulting several places to find it.
        /// </summary>
        public string SenderEmailSmtp
        {
            get
            {
                // Checked in order: the SMTP property, then the Exchange field when the type is
                // SMTP, then the transport header. The first non-empty result wins.
                string r = null;

                // First we use the sender SMTP address if we have one
                if (!string.IsNullOrEmpty(this._SenderEmailSmtp))
                    r = this._SenderEmailSmtp;
                    // Otherwise we look at the SenderEmailAddressType.
                else if (SendEmailProtocol == EmailProtocolType.Smtp)
                    r = this._SenderEmailExchange;
                    // Finally, we look in the transport header.
                else
                {
                    // Compile message header and search for info
                    TextHolder ti = ByteHelper.FindFromAddress(_TransportHeader);

                    // An empty result from the header is treated as not found, so the property
                    // returns null rather than an empty string.
                    if (!string.IsNullOrEmpty(ti.GetText()))
                        r = ti.GetText();
                }

                return r;
            }
        }
        public string SenderEmail
        {
            get
            {
                // We use the SMTP if we have one...most likely
                // time....but use the Exchange as a default if we must.
                if (!string.IsNullOrEmpty(SenderEmailSmtp))
                    return SenderEmailSmtp;

                // May still be null when the sender is neither Exchange nor resolvable over SMTP.
                return SenderEmailExchange;
            }
        }

        /// <summary>
        /// Returns the probable Exchange account name of the 
        /// person who sent the email,
        /// or null if we can't find it.
        /// </summary>
        public string SenderAccountName
        {
            get
            {
                string r = null;

                if (!string.IsNullOrEmpty(SenderEmailExchange))
                {
                    // For example, "/o=Org/ou=Site/cn=Recipients/cn=jdoe" gives "cn=jdoe".
                    int slashPos = SenderEmailExchange.LastIndexOf("/");
                    // A slash at position 0 or no slash at all gives null, not the whole string.
                    if (slashPos > 0)
                        r = SenderEmailExchange.Substring(slashPos + 1);
                }

                return r;
            }
        }

        /// <summary>
        /// Returns a simplified enum version of the message_class.
        /// </summary>
        public MailItemType ItemType
        {
            get
            {
                MailItemType r = MailItemType.Unknown;

                // Only exact matches are mapped here. Longer classes such as "IPM.Note.Other" stay
                // Unknown.
                switch (MessageClass)
                {
                    case "IPM.Note": r = MailItemType.Mail; break;
                    case "IPM.Note.Microsoft.Conversation.Voice": r = MailItemType.VoiceCall; break;
                    case "IPM.Note.Microsoft.Missed.Voice": r = MailItemType.MissedVoiceCall; break;
                    case "IPM.Note.Microsoft.Conversation": r = MailItemType.Conversation; break;
                    case "IPM.Note.Microsoft.Missed": r = MailItemType.MissedConversation; break;
                }

                // Checked after the switch and matched by prefix, so any DocumentStore subclass
                // maps here. The null check guards StartsWith, since the property may be missing.
                if (MessageClass != null && MessageClass.StartsWith("IPM.DocumentStore"))
                    r = MailItemType.DocumentStorage;

                return r;
            }
        }

        #endregion

        #region init

        // ROOT: Called by constructor to finish initialization.
        private void init_root()
        {
            SetRecipients(new Recipient[0]);   // Initialize empty recipient list.

            // The root has no record of its own, so its values are read from the catalog's node.
            set_properties(_Catalog.GetId());
        }

        // Sets properties based on a message record.
        private void set_properties(MessageRecord record)
        {
            // Set the properties for ourselves.
            IndexRecord[] rows = _Catalog.GetFile().GetNodeReader().ReadIndexRecords(record.GetFirstRef());
            set_properties(rows);

            // Set the properties for our recipients.
            if (record.GetSecondRef().GetRawValue() != 0)
            {
                MessageRecord[] recipient_nodes = _Catalog.GetFile().GetNodeIndex().ReadChildNodes(record.GetSecondRef());
                init_recipient_list(recipient_nodes);
            }
        }

        // ROOT: Sets properties based on a node id.
        private void set_properties(ulong node_id)
        {
            // Set the properties for ourselves.
            IndexRecord[] rows = _Catalog.GetFile().GetNodeReader().ReadIndexRecords(node_id);
            set_properties(rows);

            // Set the properties for our recipients.
            PstDescriptorEntry entry = _Catalog.GetFile().GetNodeIndex().FindNode(node_id);
            if (entry.GetSubnodeId().GetRawValue() != 0)
            {
                MessageRecord[] recipient_nodes = _Catalog.GetFile().GetNodeIndex().ReadChildNodes(entry.GetSubnodeId());
                init_recipient_list(recipient_nodes);
            }
        }

        // Reads the recipients from the recipient table among the given nodes.
        private void init_recipient_list(MessageRecord[] recipient_nodes)
        {
            NodeData recipient_data = null;
            PstValueReader reader;
            foreach (MessageRecord node in recipient_nodes)
            {
                // Recipient tables have node type 0x12.
                uint kind = ByteHelper.GetNodeType(node.ToPageRef().GetValue());
                // Only nodes of kind 18 are read. If several match, the last one replaces the
                // earlier recipient lists.
                if (kind == 18)
                {
                    recipient_data = _Catalog.GetFile().GetNodeReader().ReadNodeData(node);
                    if (recipient_data != null)
                    {
                        reader = new PstValueReader(node, _Catalog.GetFile());
                        // The list is lazy: recipients are read each time Recipients is
                        // enumerated, not here.
                        SetRecipients(PstValueReader.Enumerate<Recipient>(recipient_data, reader, set_properties));
                    }
                }
            }
        }

        // INTERNAL: Sets recipient properties from a row of the recipient table.
        private Recipient set_properties(NodeData recipient_data, PageRecord page, byte[] cellExistence, PstValueReader reader)
        {
            Recipient r = new Recipient();
            foreach (BranchEntry entry in recipient_data.GetPrimary().GetBranches())
            {
                switch (ByteHelper.GetPropertyId(entry.GetKey()))
                {
                    // Skipped on purpose: this key is never read into the recipient.
                    case 0x39FF:
                        continue;
                    case 0x0C15:
                        r.SetRecipientType((RecipientType)PstValueReader.ReadIfMatch<uint>(page.GetPayload(), entry, cellExistence, reader.ReadUInt32));
                        continue;
                    case 0x3001:
                        r.SetName(PstValueReader.ReadIfMatch<string>(page.GetPayload(), entry, cellExistence, reader.ReadText));
                        continue;
                    case 0x3002:
                        r.ProtocolName = PstValueReader.ReadIfMatch<string>(page.GetPayload(), entry, cellExistence, reader.ReadText);
                        continue;
                    case 0x3003:
                        r.ExchangeEmail = PstValueReader.ReadIfMatch<string>(page.GetPayload(), entry, cellExistence, reader.ReadText);
                        continue;
                    case 0x39FE:
                        r.SmtpEmail = PstValueReader.ReadIfMatch<string>(page.GetPayload(), entry, cellExistence, reader.ReadText);
                        continue;
                    // 0x3A00 is the only case that breaks out of the switch. Every other case
                    // continues, so only this key reaches the AccountNameRaw read below.
                    case 0x3A00: break;
                    default:
                        continue;
                }
                r.AccountNameRaw = PstValueReader.ReadIfMatch<string>(page.GetPayload(), entry, cellExistence, reader.ReadText);
            }
            return r;
        }

        // INTERNAL: Properties for self, mail, recipient.
        private void set_properties(IEnumerable<IndexRecord> properties)
        {
            // Later rows with the same kind overwrite earlier ones.
            foreach (IndexRecord kvp in properties)
                switch (kvp.GetKind())
                {
                    case 0x007D: _TransportHeader = get_UnicodeProperty(kvp.GetDataValue()); break;    // Tracing
                    case 0x0042: SetSenderName(get_UnicodeProperty(kvp.GetDataValue())); break;     // Who Sent It
                    case 0x0C1E: _SenderEmailAddressType = get_UnicodeProperty(kvp.GetDataValue()); break;
                    case 0x5D01: _SenderEmailSmtp = get_UnicodeProperty(kvp.GetDataValue()); break;
                    case 0x0C1F: _SenderEmailExchange = get_UnicodeProperty(kvp.GetDataValue()); break;
                    case 0x001A: SetMessageClass(get_UnicodeProperty(kvp.GetDataValue())); break;
                    case 0x0E07: SetMessageFlags(kvp.GetDataValue()); break;
                    case 0x0E08: SetMessageSize(kvp.GetDataValue()); break;
                    case 0x0017: SetImportance((ImportanceType)kvp.GetDataValue()); break;
                    case 0x0E17: SetMessageStatus(kvp.GetDataValue()); break;
                    case 0x3007: SetCreationTime(get_FILETIME(kvp.GetDataValue())); break;
                    case 0x3008: SetLastModificationTime(get_FILETIME(kvp.GetDataValue())); break;
                    case 0x0E06: SetDeliveryTime(get_FILETIME(kvp.GetDataValue())); break;
                    case 0x0070: SetConversationTopic(get_UnicodeProperty(kvp.GetDataValue())); break;
                    case 0x0037:
                        // A zero reference means there is no value, so Subject stays null.
                        if (kvp.GetDataValue() > 0)
                            SetSubject(ByteHelper.ReadSubject(_Catalog.GetFile(), get_ByteProperty(kvp.GetDataValue())));
                        break;
                    case 0x0E04: SetToLine(get_UnicodeProperty(kvp.GetDataValue())); break;
                    case 0x0E03: SetCcLine(get_UnicodeProperty(kvp.GetDataValue())); break;
                    case 0x0E02: SetBccLine(get_UnicodeProperty(kvp.GetDataValue())); break;
                    // The lambda captures the row, so the value is read from it when the body is
                    // first requested, after this loop has finished.
                    case 0x1009: _GetContentRtf = delegate() { return new LzssReader(get_ByteProperty(kvp.GetDataValue())).GetOutputText(); }; break;
                    case 0x1000: _GetContent = delegate() { return get_UnicodeProperty(kvp.GetDataValue()); }; break;
                    case 0x1013: _GetContentHtmlRaw = delegate() { return get_ByteProperty(kvp.GetDataValue()); }; break;
                    default:
                        break;
                }
        }

        // Reads a FILETIME value.
        private DateTime get_FILETIME(uint reference)
        {
            // MinValue marks a missing time, so callers can tell it apart from a real date.
            DateTime r = DateTime.MinValue;
            byte[] bytes = get_ByteProperty(reference);
            if (bytes != null)
                r = ByteHelper.ToDateTime(BitConverter.ToInt64(bytes, 0));
            return r;
        }

        // Reads a string value.
        private string get_UnicodeProperty(uint reference)
        {
            string r = null;
            byte[] bytes = get_ByteProperty(reference);
            if (bytes != null)
                r = ByteHelper.ReadString(_Catalog.GetFile(), bytes);
            return r;
        }

        // Reads the raw bytes of a value, from our record or else from the catalog's node.
        private byte[] get_ByteProperty(uint reference)
        {
            byte[] r = null;
            // Zero means the value is absent, so no block is read and null is returned.
            if (reference > 0)
                r = _BlockNode != null
                    ? _Catalog.GetFile().GetBlockReader().ReadBlock(_BlockNode, reference)
                    : _Catalog.GetFile().GetBlockReader().ReadBlock(_Catalog.GetId(), reference);
            return r;
        }

        #endregion

        #region grouped properties

        /// <summary>
        /// Gets the Content.
        /// This returns the body of the email.
        /// </summary>
        public string Content
        {
            get
            {
                // A null result is not cached, so a missing body calls the reader again on every
                // access.
                if (_Content == null
                    && _GetContent != null)
                    _Content = _GetContent();
                return _Content;
            }
        }

        /// <summary>
        /// Gets the ContentRtf.
        /// This returns the body of the email with RTF format.
        /// </summary>
        public string ContentRtf
        {
            get
            {
                if (_ContentRtf == null
                    && _GetContentRtf != null)
                    _ContentRtf = _GetContentRtf();
                return _ContentRtf;
            }
        }

        /// <summary>
        /// Gets the ContentHtmlRaw.
        /// </summary>
        public byte[] ContentHtmlRaw
        {
            get
            {
                if (_ContentHtmlRaw == null
                    && _GetContentHtmlRaw != null)
                    _ContentHtmlRaw = _GetContentHtmlRaw();
                return _ContentHtmlRaw;
            }
        }

        /// <summary>
        /// Gets the ContentHtml representation and automatically detects the encoding.
        /// </summary>
        public string ContentHtml
        {
            get
            {
                string r = null;

                byte[] bytes = this.ContentHtmlRaw;
                if (bytes != null)
                {
                    // Try to detect Encoding from HTML tags ourselves.
                    Encoding detect = ByteHelper.GetHtmlEncoding(bytes);
                    // Set as a side effect, so ContentHtmlEncoding stays null until ContentHtml
                    // has been read at least once.
                    this.SetContentHtmlEncoding(detect);
                    r = detect.GetString(bytes);
                }

                return r;
            }
        }

        /// <summary>
        /// Gets ContentHtmlEncoding.
        /// </summary>
        public Encoding ContentHtmlEncoding
        {
            get { return _ContentHtmlEncoding; }
        }

        /// <summary>
        /// Sets ContentHtmlEncoding.
        /// </summary>
        private void SetContentHtmlEncoding(Encoding value)
        {
            _ContentHtmlEncoding = value;
        }

        #endregion
    }
}
