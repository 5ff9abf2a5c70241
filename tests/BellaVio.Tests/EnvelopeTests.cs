/*
 * Tests a mail's sender, envelope fields and recipients against expected values from the two test
 * stores, and also address rules that no stored mail exercises. The store tests open a PstFile,
 * find a mail by subject with Find, and read Mail and Recipient properties. The rule tests either
 * build Recipient objects with initializers or use Set to overwrite a Mail's private fields by
 * reflection. After each Set they read the derived property again, so they rely on it reflecting
 * the fields at each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using BellaVio;
using Xunit;

// Jobs 4 and 5: a mail's envelope and its recipients. Expected values are those pffexport shows.
public class EnvelopeTests
{
    [Fact]
    public void AMailsEnvelopeMatchesTheOtherReader()
    {
        using (PstFile pst = Open(TestData.Enron))
        {
            Mail mail = Find(pst, "RE: Enron Efforts to the Flood victims");
            Assert.Equal("Enron Efforts to the Flood victims", mail.ConversationTopic);
            // The double space in the sender name is kept as stored; ToLine and CcLine below show
            // the same form.
            Assert.Equal("Stevens  Missy", mail.SenderName);
            Assert.Equal("Missy.Stevens@ENRON.com", mail.SenderEmail);
            Assert.Equal("Missy.Stevens@ENRON.com", mail.SenderEmailSmtp);
            Assert.Null(mail.SenderEmailExchange);
            Assert.Null(mail.SenderAccountName);
            Assert.Equal(EmailProtocolType.Smtp, mail.SendEmailProtocol);
            Assert.Equal("IPM.Note", mail.MessageClass);
            Assert.Equal(MailItemType.Mail, mail.ItemType);
            // Packs flags 1, size 10432 and status 0 into one array, so a failure shows all three.
            Assert.Equal(new uint[] { 1, 10432, 0 }, new[] { mail.MessageFlags, mail.MessageSize, mail.MessageStatus });
            Assert.Equal(ImportanceType.Low, mail.Importance);
            // Millisecond parts 623 and 639 show that sub-second precision survives; the next
            // lines also require UTC for all three times.
            Assert.Equal(new DateTime(2009, 5, 11, 19, 17, 37, 623), mail.CreationTime);
            Assert.Equal(new DateTime(2009, 5, 11, 19, 17, 37, 639), mail.LastModificationTime);
            Assert.Equal(new DateTime(2001, 6, 12, 20, 53, 6), mail.DeliveryTime);
            Assert.All(new[] { mail.CreationTime, mail.LastModificationTime, mail.DeliveryTime }, t => Assert.Equal(DateTimeKind.Utc, t.Kind));
            Assert.Equal("Lokay  Michelle", mail.ToLine);
            Assert.Equal("Armstrong  Julie", mail.CcLine);
            // An empty string, not null. Compare AbsentPropertiesGiveEmptyValues, where the OST
            // mail's Bcc line is null.
            Assert.Equal("", mail.BccLine);
            // 1445 characters in all; the From line is matched together with its CRLF.
            Assert.Equal(1445, mail.TransportHeader.Length);
            Assert.Contains("From: \"Stevens  Missy\" <Missy.Stevens@ENRON.com>\r\n", mail.TransportHeader);
        }
    }

    [Fact]
    public void AMailsRecipientsMatchTheOtherReader()
    {
        using (PstFile pst = Open(TestData.Enron))
        {
            // Six rows, the most in the test data; enron keeps all recipient rows in a subnode.
            Mail mail = Find(pst, "Cirque du Soleil - Dralion");
            // Each row prints as its type, a space and the recipient's ToString, Name<address>.
            // The array is compared in order, so the row order is part of the expected result.
            Assert.Equal(new[]
            {
                "To Harris<Harris>", "To Steven</O=ENRON/OU=NA/CN=RECIPIENTS/CN=Sharris1>", "To Watson<Watson>",
                "To Kimberly<Kimberly>", "Cc Lokay<Lokay>", "Cc Michelle</O=ENRON/OU=NA/CN=RECIPIENTS/CN=Mlokay>",
            }, mail.Recipients.Select(r => r.RecipientType + " " + r).ToArray());
            // ElementAt(1) is the second expected row above.
            Recipient steven = mail.Recipients.ElementAt(1);
            // An SMTP row: the Exchange field is its SMTP address, whatever it holds.
            Assert.Equal("Steven", steven.Name);
            Assert.Equal(EmailProtocolType.Smtp, steven.SendEmailProtocol);
            Assert.Equal("/O=ENRON/OU=NA/CN=RECIPIENTS/CN=Sharris1", steven.EmailSmtp);
            // EmailExchange and AccountName stay null for an SMTP row, even though its address has
            // '/' parts.
            Assert.Null(steven.EmailExchange);
            Assert.Null(steven.AccountName);
        }
    }

    [Fact]
    public void OstRecipientsTheirAddressRulesAndAMissingTable()
    {
        using (PstFile pst = Open(TestData.Ost))
        {
            // Exchange recipient with an SMTP property: the account is what follows the last '/'.
            Recipient welcome = Find(pst, "Welcome to your new Outlook.com account").Recipients.Single();
            Assert.Equal(EmailProtocolType.Exchange, welcome.SendEmailProtocol);
            Assert.Equal("pstextractortest@outlook.com", welcome.EmailSmtp);
            Assert.Equal("/o=First Organization/ou=Exchange Administrative Group(FYDIBOHF23SPDLT)/cn=Recipients/cn=0003000040B2FAE2", welcome.EmailExchange);
            Assert.Equal("cn=0003000040B2FAE2", welcome.AccountName);
            // ToString puts the SMTP address, not the Exchange path, inside the angle brackets.
            Assert.Equal("Pst Extractor<pstextractortest@outlook.com>", welcome.ToString());

            // Exchange recipient that the store gives no address at all.
            Recipient log = Find(pst, "Synchronization Log: ").Recipients.Single();
            Assert.Equal(EmailProtocolType.Exchange, log.SendEmailProtocol);
            Assert.Null(log.Email);
            Assert.Null(log.AccountName);
            // A null address prints as empty brackets.
            Assert.Equal("Pst Extractor<>", log.ToString());

            // A holiday appointment has subnodes but no recipient table.
            Mail holiday = new Mail(FindFolder(pst.Folders, "United States holidays").GetMailItems().First());
            Assert.Equal("IPM.Appointment", holiday.MessageClass);
            Assert.Equal(MailItemType.Unknown, holiday.ItemType);
            // A missing table gives an empty collection, not null.
            Assert.Empty(holiday.Recipients);
        }
        // No such rows in the test data: SIP counts as SMTP; a stored account name wins.
        Assert.Equal("sip:a@b.c", new Recipient { ProtocolName = "SIP", ExchangeEmail = "sip:a@b.c" }.EmailSmtp);
        // Without AccountNameRaw this would be "cn=other", the part after the last '/'.
        Assert.Equal("jdoe", new Recipient { ProtocolName = "EX", ExchangeEmail = "/o=X/cn=other", AccountNameRaw = "jdoe" }.AccountName);
    }

    [Fact]
    public void SenderAddressesFallBackInOrder()
    {
        using (PstFile enron = Open(TestData.Enron))
        using (PstFile ost = Open(TestData.Ost))
        {
            // SMTP type without SMTP property: the Exchange field, not the header's From: address.
            Mail lim = Find(enron, "LIM Software Upgrade Notice");
            // The expected value is the Exchange field. The header's From address, checked next,
            // differs, which shows the header was not used.
            Assert.Equal("IMCEANOTES-Enron+20Announcements_Corp_Enron+40ENRON@ENRON.com", lim.SenderEmailSmtp);
            Assert.Contains("<IMCEANOTES-MKM+40enron+2Ecom@ENRON.com>", lim.TransportHeader);

            // No SMTP property, no address type, no header: nothing.
            Mail log = Find(ost, "Synchronization Log: ");
            // No address type is stored, so the protocol is Unknown.
            Assert.Equal(EmailProtocolType.Unknown, log.SendEmailProtocol);
            Assert.Null(log.SenderEmailSmtp);
            Assert.Null(log.SenderEmail);

            // No sender in the test data is EX: make one of a real mail.
            Mail mail = Find(ost, "test, no attachment");
            // The Set calls below change one Mail step by step, and each assertion depends on the
            // fields left by the calls before it.
            Set(mail, "_SenderEmailAddressType", "EX");
            Set(mail, "_SenderEmailExchange", "/o=Org/ou=Site/cn=Recipients/cn=jdoe");
            Set(mail, "_SenderEmailSmtp", "smtp@example.com");
            Assert.Equal(EmailProtocolType.Exchange, mail.SendEmailProtocol);
            Assert.Equal("smtp@example.com", mail.SenderEmailSmtp);
            Assert.Equal("/o=Org/ou=Site/cn=Recipients/cn=jdoe", mail.SenderEmailExchange);
            Assert.Equal("cn=jdoe", mail.SenderAccountName); // everything after the last '/'
            // An empty SMTP field counts as missing, and the header's From address fills in.
            Set(mail, "_SenderEmailSmtp", "");
            Assert.Equal("epfromer@gmail.com", mail.SenderEmailSmtp); // From: Ed <epfromer@gmail.com>
            Set(mail, "_TransportHeader", null);
            // With the SMTP field empty and no header, SenderEmailSmtp is null, yet SenderEmail
            // falls back to the Exchange path.
            Assert.Null(mail.SenderEmailSmtp);
            Assert.Equal("/o=Org/ou=Site/cn=Recipients/cn=jdoe", mail.SenderEmail);
            // A value with no '/' gives no account name.
            Set(mail, "_SenderEmailExchange", "jdoe");
            Assert.Null(mail.SenderAccountName);
        }
    }

    [Fact]
    public void TheHeadersFromLineGivesTheAddress()
    {
        using (PstFile enron = Open(TestData.Enron))
        using (PstFile ost = Open(TestData.Ost))
        {
            // Real headers: "Name" <addr> below "Received: from" lines, and a bare address.
            Assert.Equal("email@mail.onedrive.com", ByteHelper.FindFromAddress(Find(ost, "Get started with OneDrive").TransportHeader).GetText());
            Assert.Equal("dlsmith@pplweb.com", ByteHelper.FindFromAddress(Find(enron, "West Texas Capacity").TransportHeader).GetText());
        }
        // The field name is matched without regard to case ("from:"), and a tab after the colon
        // and trailing spaces are trimmed.
        Assert.Equal("a@b.c", ByteHelper.FindFromAddress("To: x@y.z\r\nfrom:\ta@b.c  \r\nSubject: s\r\n").GetText());
        // Reply-From does not count, because From does not begin the header line.
        Assert.Null(ByteHelper.FindFromAddress("To: x@y.z\r\nReply-From: a@b.c\r\n").GetText());
        // Null input gives a result whose GetText is null rather than throwing.
        Assert.Null(ByteHelper.FindFromAddress(null).GetText());
    }

    [Fact]
    public void SubjectLosesOnlyItsMarkerAndTerminator()
    {
        using (PstFile pst = Open(TestData.Ost))
        {
            // Encoding.Unicode is UTF-16LE, the form read while the store is Unicode. The two
            // 0x0001 marker characters and the final NUL are dropped.
            Assert.Equal("RE: Hi", ByteHelper.ReadSubject(pst, Encoding.Unicode.GetBytes("\u0001\u0001RE: Hi\0")));
            // A subject made only of the marker and the terminator gives the empty string, not
            // null.
            Assert.Equal("", ByteHelper.ReadSubject(pst, Encoding.Unicode.GetBytes("\u0001\u0001\0")));
            // Markers not at the start are kept, and without a trailing NUL nothing is trimmed.
            Assert.Equal("Hi \u0001\u0001", ByteHelper.ReadSubject(pst, Encoding.Unicode.GetBytes("Hi \u0001\u0001")));
            // Switches the open store to 8-bit strings: after the marker each byte is one
            // character, and 0xE9 decodes to é.
            pst.SetUnicode(false);
            Assert.Equal("Café", ByteHelper.ReadSubject(pst, new byte[] { 1, 1, (byte)'C', (byte)'a', (byte)'f', 0xE9, 0 }));
        }
    }

    [Fact]
    public void AbsentPropertiesGiveEmptyValues()
    {
        using (PstFile pst = Open(TestData.Ost))
        {
            // pffexport shows no 0x3008, 0x0E17, 0x0E03 or 0x0E02 for the OST mails.
            Mail mail = Find(pst, "test, no attachment");
            // An absent time reads as DateTime.MinValue, an absent status as 0, absent Cc and Bcc
            // lines as null, and an absent importance as Normal.
            Assert.Equal(DateTime.MinValue, mail.LastModificationTime);
            // AddTicks(5013) adds 501.3 microseconds, so the creation time keeps precision below
            // the millisecond.
            Assert.Equal(new DateTime(2021, 8, 12, 20, 20, 52, 789).AddTicks(5013), mail.CreationTime);
            Assert.Equal(0u, mail.MessageStatus);
            Assert.Null(mail.CcLine);
            Assert.Null(mail.BccLine);
            Assert.Equal(ImportanceType.Normal, mail.Importance);
        }
    }

    [Fact]
    public void ItemTypeMapsEachClass()
    {
        using (PstFile pst = Open(TestData.Ost))
        {
            Mail mail = Find(pst, "test, no attachment");
            // The voice classes extend the Conversation and Missed classes by ".Voice", so the
            // mapping has to tell a longer class from its prefix. "IPM.Note.Other" checks that an
            // unlisted class maps to Unknown.
            var expected = new Dictionary<string, MailItemType>
            {
                ["IPM.Note.Microsoft.Conversation.Voice"] = MailItemType.VoiceCall,
                ["IPM.Note.Microsoft.Missed.Voice"] = MailItemType.MissedVoiceCall,
                ["IPM.Note.Microsoft.Conversation"] = MailItemType.Conversation,
                ["IPM.Note.Microsoft.Missed"] = MailItemType.MissedConversation,
                ["IPM.DocumentStore.Word"] = MailItemType.DocumentStorage,
                ["IPM.Note.Other"] = MailItemType.Unknown,
            };
            // One Mail is reused: each pass overwrites _MessageClass and reads ItemType again.
            foreach (var pair in expected)
            {
                Set(mail, "_MessageClass", pair.Key);
                Assert.Equal(pair.Value, mail.ItemType);
            }
            // A null class maps to Unknown instead of throwing.
            Set(mail, "_MessageClass", null);
            Assert.Equal(MailItemType.Unknown, mail.ItemType);
        }
    }

    private static PstFile Open(string store)
    {
        return new PstFile(TestData.PathOf(store));
    }

    private static Mail Find(PstFile pst, string subject)
    {
        // First picks the first mail in traversal order when several share a subject, and throws
        // InvalidOperationException when none matches.
        return TestData.AllMails(pst.Folders).First(m => m.Subject == subject);
    }

    private static Folder FindFolder(IEnumerable<Folder> folders, string name)
    {
        // Depth-first: a folder is returned if its name matches, otherwise its subtree is
        // searched. Select is lazy, so FirstOrDefault stops at the first hit, and null comes back
        // when nothing matches.
        return folders.Select(f => f.Name == name ? f : FindFolder(f.Folders, name)).FirstOrDefault(f => f != null);
    }

    // For rules whose cases no mail of the test data has.
    private static void Set(Mail mail, string field, string value)
    {
        // GetField returns null for a wrong name, so a typo fails with NullReferenceException. The
        // field must accept a string, or SetValue throws ArgumentException.
        typeof(Mail).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mail, value);
    }
}
