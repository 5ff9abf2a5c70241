/*
 * Tests how mail bodies come out of the two test stores and how an HTML body's encoding is chosen.
 * The store tests open a PstFile, walk all mails through TestData, pick one by subject and compare
 * lengths and substrings with expected values. The encoding tests build HTML bytes in memory with
 * Html and pass them to ByteHelper.GetHtmlEncoding. The order they pin down is a usable declared
 * charset first, then detection, then PstFile.DefaultHtmlEncoding, then UTF-8 when no default is
 * set.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BellaVio;
using Xunit;

// Jobs 6 to 8: the plain, HTML and RTF bodies. The expected values come from pffexport (libpff).
public class BodyTests
{
    /// <summary>
    /// Without this provider, .NET Core and later know only a few encodings, so GetEncoding for
    /// windows-1252, euc-kr, gb2312, koi8-r or iso-8859-2 below would throw. A static constructor
    /// runs once, before the first test of the class.
    /// </summary>
    static BodyTests()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// The Korean and Chinese samples are almost wholly non-ASCII; UndeclaredTextIsDetected pairs
    /// them with euc-kr and gb2312.
    /// </summary>
    private const string Korean = "유구한 역사와 전통에 빛나는 우리 대한국민은 3·1운동으로 건립된 대한민국임시정부의 법통과 불의에 항거한 4·19민주이념을 계승하고, 조국의 민주개혁과 평화적 통일의 사명에 입각하여 정의·인도와 동포애로써 민족의 단결을 공고히 하고";
    private const string Chinese = "中国是世界上历史最悠久的国家之一。中国各族人民共同创造了光辉灿烂的文化，具有光荣的革命传统。1840年以后，封建的中国逐渐变成半殖民地、半封建的国家。中国人民为国家独立、民族解放和民主自由进行了前仆后继的英勇奋斗。二十世纪，中国发生了翻天覆地的伟大历史变革。一九一一年孙中山先生领导的辛亥革命，废除了封建帝制，创立了中华民国。";
    /// <summary>
    /// Mixes French and German. œ, „, “, ” and ’ lie in windows-1252's 0x80–0x9F range, where
    /// ISO-8859-1 has control codes, so only windows-1252 itself counts as a correct answer.
    /// </summary>
    private const string French = "« Le cœur a ses raisons que la raison ne connaît point », écrivait Pascal ; à Zürich, les étudiants répètent volontiers cette phrase. Der Verfasser schrieb: „Die Straße führt über die Brücke“ und fügte hinzu: “Wir müssen uns beeilen, weil der Zug um fünf Uhr abfährt.” L’été dernier, nous sommes allés à la mer.";

    // An HTML body: the head, then the text in the given encoding.
    private static byte[] Html(string head, string text, string encoding)
    {
        // Only the body text takes the given encoding; the head and closing tags are ASCII. A meta
        // tag in the head can therefore declare a charset other than the one the body bytes use,
        // as in the KOI8-R case below.
        return Encoding.ASCII.GetBytes("<html><head>" + head + "</head><body>").Concat(Encoding.GetEncoding(encoding).GetBytes(text)).Concat(Encoding.ASCII.GetBytes("</body></html>")).ToArray();
    }

    [Fact]
    public void EnronMailsHaveTheirPlainBodies()
    {
        using (PstFile pst = new PstFile(TestData.PathOf(TestData.Enron)))
        {
            Mail[] mails = TestData.AllMails(pst.Folders).ToArray();
            // 71 mails across all folders, and every one must have a non-empty Content, not just
            // the mail checked next.
            Assert.Equal(71, mails.Length);
            Assert.All(mails, m => Assert.False(string.IsNullOrEmpty(m.Content)));
            string body = mails.Single(m => m.Subject == "Fwd: RE: Party Request-the Galleria - Sat 8/11/2001 4:00 PM").Content;
            Assert.Equal(4636, body.Length);
            // ½ is not ASCII, so this also checks that the body was decoded correctly.
            Assert.Contains("12 guests will last around 1-1½ hours.", body);
        }
    }

    [Fact]
    public void OstHtmlBodiesDecodeWithTheCharsetTheyDeclare()
    {
        using (PstFile pst = new PstFile(TestData.PathOf(TestData.Ost)))
        {
            Mail[] mails = TestData.AllMails(pst.Folders).ToArray();
            Mail utf8 = mails.Single(m => m.Subject == "Get started with OneDrive");
            Assert.Equal(52425, utf8.ContentHtml.Length);
            Assert.Equal("utf-8", utf8.ContentHtmlEncoding.WebName);
            // Declares Windows-1252 and holds 0x97 (em dash) and 0x95 (bullet), which UTF-8 cannot decode.
            Mail ansi = mails.Single(m => m.Subject == "Welcome to your new Outlook.com account");
            // Windows-1252 turns each byte into one character, so the raw and decoded lengths
            // agree at 16025. The dash and bullet counts then show that 0x97 and 0x95 were mapped,
            // not replaced.
            Assert.Equal(16025, ansi.ContentHtmlRaw.Length);
            Assert.Equal(16025, ansi.ContentHtml.Length);
            Assert.Equal("windows-1252", ansi.ContentHtmlEncoding.WebName);
            Assert.Equal(2, ansi.ContentHtml.Count(c => c == '—'));
            Assert.Equal(2, ansi.ContentHtml.Count(c => c == '•'));
        }
    }

    [Fact]
    public void CompressedRtfComesBackAtItsRawSizeWithItsLiteralsInPlace()
    {
        using (PstFile pst = new PstFile(TestData.PathOf(TestData.Ost)))
        {
            string rtf = TestData.AllMails(pst.Folders).Single(m => m.Subject == "Synchronization Log: ").ContentRtf;
            // The header says 432 compressed and 734 raw bytes; pffexport writes those 734 and a zero.
            Assert.Equal(734, rtf.Length);
            // Runs built from the message's own bytes; the rest refers to the preset dictionary.
            Assert.Equal("uc1 13:41:51 ", rtf.Substring(182, 13));
            // The checked offsets 182, 443, 477 and 732 are spread across the output, so a run
            // placed wrongly shifts at least one of them.
            Assert.Equal("xId=00030000-40'", rtf.Substring(443, 16));
            Assert.Equal("\n   1 item(s) upd", rtf.Substring(477, 17));
            // Substring(732) takes the last two characters: 732 + 2 = 734, so the text ends in a
            // newline and a brace, with no trailing zero.
            Assert.Equal("\n}", rtf.Substring(732));
        }
    }

    [Fact]
    public void AnUncompressedRtfStreamComesBackExactly()
    {
        // 33 characters. The \'e9 escape keeps é as ASCII, so encoding with Encoding.ASCII and
        // decoding again loses nothing.
        byte[] raw = Encoding.ASCII.GetBytes("{\\rtf1\\ansi\\deff0 Caf\\'e9 \\par\r\n}");
        MemoryStream stream = new MemoryStream();
        // Four header words in BitConverter's byte order: the size after the first word (33 + 12 =
        // 45, that is, the three remaining 4-byte words plus the payload), the raw size 33, the
        // constant 0x414C454D, and 0.
        foreach (uint value in new uint[] { (uint)raw.Length + 12, (uint)raw.Length, 0x414C454D, 0 })
            stream.Write(BitConverter.GetBytes(value), 0, 4);
        stream.Write(raw, 0, raw.Length);
        // With this header the reader must hand back the payload unchanged.
        Assert.Equal(Encoding.ASCII.GetString(raw), new LzssReader(stream.ToArray()).GetOutputText());
    }

    [Fact]
    public void EitherDeclarationFormWinsOverTheDetectorAndAnUnknownNameDoesNot()
    {
        // Each body is French in windows-1252, which the detector would pick. The first two lines
        // declare other charsets and win over it. The third declares a name .NET does not know, so
        // detection decides.
        Assert.Equal("koi8-r", ByteHelper.GetHtmlEncoding(Html("<meta charset=\"KOI8-R\">", French, "windows-1252")).WebName);
        Assert.Equal("iso-8859-5", ByteHelper.GetHtmlEncoding(Html("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-5\">", French, "windows-1252")).WebName);
        Assert.Equal("windows-1252", ByteHelper.GetHtmlEncoding(Html("<meta charset='x-no-such-charset'>", French, "windows-1252")).WebName);
    }

    [Fact]
    public void UndeclaredTextIsDetected()
    {
        // Each pair is a text and the WebName expected. Contains checks that decoding the whole
        // HTML with the found encoding gives the text back intact.
        foreach (string[] c in new[] { new[] { Korean, "euc-kr" }, new[] { Chinese, "gb2312" }, new[] { French, "windows-1252" } })
        {
            byte[] html = Html("", c[0], c[1]);
            Encoding found = ByteHelper.GetHtmlEncoding(html);
            Assert.Equal(c[1], found.WebName);
            Assert.Contains(c[0], found.GetString(html));
        }
    }

    [Fact]
    public void WithoutAUsableCharsetTheCallersDefaultApplies()
    {
        // Pure ASCII is expected to yield no usable charset, so the default set below decides.
        byte[] ascii = Html("", "plain text", "us-ascii");
        // The detector labels UTF-8 with a StringTable placeholder, which names no encoding.
        byte[] utf8 = Html("", French, "utf-8");
        try
        {
            // DefaultHtmlEncoding is static on PstFile, so every caller sees this value until it
            // is reset.
            PstFile.DefaultHtmlEncoding = Encoding.GetEncoding("iso-8859-2");
            Assert.Equal("iso-8859-2", ByteHelper.GetHtmlEncoding(ascii).WebName);
            Assert.Equal("iso-8859-2", ByteHelper.GetHtmlEncoding(utf8).WebName);
            // A declared name that .NET refuses with NotSupportedException rather than ArgumentException.
            Assert.Equal("iso-8859-2", ByteHelper.GetHtmlEncoding(Html("<meta charset=\"utf-7\">", "plain text", "us-ascii")).WebName);
            // With no default set, the fallback is UTF-8.
            PstFile.DefaultHtmlEncoding = null;
            Assert.Equal("utf-8", ByteHelper.GetHtmlEncoding(ascii).WebName);
        }
        finally
        {
            // Reset again here, so that a failed assertion above does not leave the static default
            // set for later tests.
            PstFile.DefaultHtmlEncoding = null;
        }
    }
}
