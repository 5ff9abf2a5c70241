/*
 * Builds a dictionary from time-zone display names to UTC offsets once, in the static constructor,
 * and answers lookups by exact name. Each AddTimeZone call turns its hour count into a TimeSpan
 * and adds it under the display name. FindZoneOffset returns that TimeSpan for a known name and
 * null for any other. The dictionary is written only during type initialization and only read
 * after that.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class TimeZoneTable
{
    /// <summary>
    /// Static field initializers run before this body, so zoneOffsets already exists when the first
    /// AddTimeZone call runs, even though it is declared at the bottom of the class. Any exception
    /// thrown here, such as one from a repeated display name, fails type initialization. Every
    /// later use of the class then throws TypeInitializationException.
    /// </summary>
    static TimeZoneTable()
    {
        // The first twenty-five calls register whole-hour offsets, 0 through 12 and then -1
        // through -12, each with only a display name. For example, the call with 7 stores a
        // TimeSpan of seven hours.
        AddTimeZone(StringTable.GetString(-1747266091), null, null, 0);
        AddTimeZone(StringTable.GetString(-1747266109), null, null, 1);
        AddTimeZone(StringTable.GetString(-1747266126), null, null, 2);
        AddTimeZone(StringTable.GetString(-1747266115), null, null, 3);
        AddTimeZone(StringTable.GetString(-1747266132), null, null, 4);
        AddTimeZone(StringTable.GetString(-1747266145), null, null, 5);
        AddTimeZone(StringTable.GetString(-1747266162), null, null, 6);
        AddTimeZone(StringTable.GetString(-1747266951), null, null, 7);
        AddTimeZone(StringTable.GetString(-1747266968), null, null, 8);
        AddTimeZone(StringTable.GetString(-1747266981), null, null, 9);
        AddTimeZone(StringTable.GetString(-1747266998), null, null, 10);
        AddTimeZone(StringTable.GetString(-1747267019), null, null, 11);
        AddTimeZone(StringTable.GetString(-1747267036), null, null, 12);
        // From here the offsets are negative: -1 becomes a TimeSpan of minus one hour, and lookups
        // return it with its sign intact.
        AddTimeZone(StringTable.GetString(-1747267049), null, null, -1);
        AddTimeZone(StringTable.GetString(-1747267066), null, null, -2);
        AddTimeZone(StringTable.GetString(-1747266831), null, null, -3);
        AddTimeZone(StringTable.GetString(-1747266848), null, null, -4);
        AddTimeZone(StringTable.GetString(-1747266861), null, null, -5);
        AddTimeZone(StringTable.GetString(-1747266878), null, null, -6);
        AddTimeZone(StringTable.GetString(-1747266867), null, null, -7);
        AddTimeZone(StringTable.GetString(-1747266884), null, null, -8);
        AddTimeZone(StringTable.GetString(-1747266897), null, null, -9);
        AddTimeZone(StringTable.GetString(-1747266914), null, null, -10);
        AddTimeZone(StringTable.GetString(-1747266935), null, null, -11);
        AddTimeZone(StringTable.GetString(-1747266696), null, null, -12);
        // From here each call passes a display name plus two more names, and offsets may be
        // fractional: 4.5 becomes 4 hours 30 minutes.
        AddTimeZone(StringTable.GetString(-1747266709), StringTable.GetString(-1747266741), StringTable.GetString(-1747266760), 4.5);
        // Offsets may repeat between entries, as -9 does here. Only display names must be
        // distinct, because they are the dictionary keys.
        AddTimeZone(StringTable.GetString(-1747266799), StringTable.GetString(-1747266803), StringTable.GetString(-1747266587), -9);
        AddTimeZone(StringTable.GetString(-1747266621), StringTable.GetString(-1747266632), StringTable.GetString(-1747266642), 3);
        AddTimeZone(StringTable.GetString(-1747266676), StringTable.GetString(-1747267480), StringTable.GetString(-1747267495), 4);
        AddTimeZone(StringTable.GetString(-1747267550), StringTable.GetString(-1747267559), StringTable.GetString(-1747267572), 4);
        AddTimeZone(StringTable.GetString(-1747267349), StringTable.GetString(-1747267387), StringTable.GetString(-1747267424), -3);
        AddTimeZone(StringTable.GetString(-1747267456), StringTable.GetString(-1747267203), StringTable.GetString(-1747267241), -4);
        // 9.5 hours is stored as 9 hours 30 minutes.
        AddTimeZone(StringTable.GetString(-1747267267), StringTable.GetString(-1747267299), StringTable.GetString(-1747267084), 9.5);
        AddTimeZone(StringTable.GetString(-1747267118), StringTable.GetString(-1747267150), StringTable.GetString(-1747267163), 10);
        AddTimeZone(StringTable.GetString(-1747263884), StringTable.GetString(-1747263913), StringTable.GetString(-1747263929), 4);
        AddTimeZone(StringTable.GetString(-1747263937), StringTable.GetString(-1747263974), StringTable.GetString(-1747263988), -1);
        AddTimeZone(StringTable.GetString(-1747263766), StringTable.GetString(-1747263803), StringTable.GetString(-1747263814), 6);
        AddTimeZone(StringTable.GetString(-1747263853), StringTable.GetString(-1747263626), StringTable.GetString(-1747263637), -6);
        AddTimeZone(StringTable.GetString(-1747263669), StringTable.GetString(-1747263702), StringTable.GetString(-1747263744), -1);
        AddTimeZone(StringTable.GetString(-1747263514), StringTable.GetString(-1747263549), StringTable.GetString(-1747263562), 4);
        AddTimeZone(StringTable.GetString(-1747263571), StringTable.GetString(-1747264400), StringTable.GetString(-1747264407), 9.5);
        AddTimeZone(StringTable.GetString(-1747264443), StringTable.GetString(-1747264471), StringTable.GetString(-1747264511), -6);
        AddTimeZone(StringTable.GetString(-1747264284), StringTable.GetString(-1747264315), StringTable.GetString(-1747264325), 6);
        AddTimeZone(StringTable.GetString(-1747264367), StringTable.GetString(-1747264133), StringTable.GetString(-1747264148), -4);
        AddTimeZone(StringTable.GetString(-1747264182), StringTable.GetString(-1747264215), StringTable.GetString(-1747264253), 1);
        AddTimeZone(StringTable.GetString(-1747264060), StringTable.GetString(-1747264087), StringTable.GetString(-1747264099), 1);
        AddTimeZone(StringTable.GetString(-1747264943), StringTable.GetString(-1747264971), StringTable.GetString(-1747265005), 11);
        AddTimeZone(StringTable.GetString(-1747264771), StringTable.GetString(-1747264826), StringTable.GetString(-1747264836), -6);
        AddTimeZone(StringTable.GetString(-1747264649), StringTable.GetString(-1747264685), StringTable.GetString(-1747264699), -6);
        AddTimeZone(StringTable.GetString(-1747264745), StringTable.GetString(-1747264755), StringTable.GetString(-1747264543), 8);
        AddTimeZone(StringTable.GetString(-1747264578), StringTable.GetString(-1747264613), StringTable.GetString(-1747264632), 12);
        AddTimeZone(StringTable.GetString(-1747265448), StringTable.GetString(-1747265478), StringTable.GetString(-1747265489), 3);
        AddTimeZone(StringTable.GetString(-1747265526), StringTable.GetString(-1747265301), StringTable.GetString(-1747265344), 10);
        AddTimeZone(StringTable.GetString(-1747265348), StringTable.GetString(-1747265378), StringTable.GetString(-1747265395), 2);
        AddTimeZone(StringTable.GetString(-1747265174), StringTable.GetString(-1747265201), StringTable.GetString(-1747265241), -3);
        AddTimeZone(StringTable.GetString(-1747265277), StringTable.GetString(-1747265025), StringTable.GetString(-1747265066), -5);
        AddTimeZone(StringTable.GetString(-1747265120), StringTable.GetString(-1747265122), StringTable.GetString(-1747265139), 2);
        AddTimeZone(StringTable.GetString(-1747270038), StringTable.GetString(-1747270069), StringTable.GetString(-1747270112), 5);
        AddTimeZone(StringTable.GetString(-1747270144), StringTable.GetString(-1747269895), StringTable.GetString(-1747269908), 12);
        AddTimeZone(StringTable.GetString(-1747269962), StringTable.GetString(-1747269970), StringTable.GetString(-1747269988), 2);
        AddTimeZone(StringTable.GetString(-1747269795), StringTable.GetString(-1747269826), StringTable.GetString(-1747269843), 4);
        AddTimeZone(StringTable.GetString(-1747269880), StringTable.GetString(-1747269664), StringTable.GetString(-1747269676), 0);
        AddTimeZone(StringTable.GetString(-1747269722), StringTable.GetString(-1747269760), StringTable.GetString(-1747270534), -3);
        AddTimeZone(StringTable.GetString(-1747270569), StringTable.GetString(-1747270607), StringTable.GetString(-1747270610), 0);
        AddTimeZone(StringTable.GetString(-1747270642), StringTable.GetString(-1747270426), StringTable.GetString(-1747270440), 2);
        AddTimeZone(StringTable.GetString(-1747270485), StringTable.GetString(-1747270524), StringTable.GetString(-1747270273), -10);
        // 5.5 becomes 5 hours 30 minutes.
        AddTimeZone(StringTable.GetString(-1747270315), StringTable.GetString(-1747270349), StringTable.GetString(-1747270361), 5.5);
        // 3.5 becomes 3 hours 30 minutes.
        AddTimeZone(StringTable.GetString(-1747270146), StringTable.GetString(-1747270185), StringTable.GetString(-1747270203), 3.5);
        AddTimeZone(StringTable.GetString(-1747270237), StringTable.GetString(-1747270242), StringTable.GetString(-1747271053), 2);
        AddTimeZone(StringTable.GetString(-1747271060), StringTable.GetString(-1747271093), StringTable.GetString(-1747271112), 2);
        AddTimeZone(StringTable.GetString(-1747271151), StringTable.GetString(-1747270925), StringTable.GetString(-1747270940), 12);
        AddTimeZone(StringTable.GetString(-1747270982), StringTable.GetString(-1747271024), StringTable.GetString(-1747271039), 9);
        AddTimeZone(StringTable.GetString(-1747270786), StringTable.GetString(-1747270822), StringTable.GetString(-1747270839), 11);
        AddTimeZone(StringTable.GetString(-1747270876), StringTable.GetString(-1747270906), StringTable.GetString(-1747270663), 4);
        AddTimeZone(StringTable.GetString(-1747270693), StringTable.GetString(-1747270728), StringTable.GetString(-1747270744), -2);
        AddTimeZone(StringTable.GetString(-1747270776), StringTable.GetString(-1747271576), StringTable.GetString(-1747271586), 2);
        AddTimeZone(StringTable.GetString(-1747271628), StringTable.GetString(-1747271657), StringTable.GetString(-1747271668), -3);
        AddTimeZone(StringTable.GetString(-1747271442), StringTable.GetString(-1747271478), StringTable.GetString(-1747271518), 0);
        AddTimeZone(StringTable.GetString(-1747271531), StringTable.GetString(-1747271297), StringTable.GetString(-1747271337), -7);
        AddTimeZone(StringTable.GetString(-1747271386), StringTable.GetString(-1747271421), StringTable.GetString(-1747271180), -7);
        // 6.5 becomes 6 hours 30 minutes.
        AddTimeZone(StringTable.GetString(-1747271225), StringTable.GetString(-1747271261), StringTable.GetString(-1747271274), 6.5);
        AddTimeZone(StringTable.GetString(-1747267974), StringTable.GetString(-1747268002), StringTable.GetString(-1747268047), 6);
        AddTimeZone(StringTable.GetString(-1747268080), StringTable.GetString(-1747268084), StringTable.GetString(-1747267866), 2);
        // 5.75 becomes 5 hours 45 minutes. Quarter-hour fractions are exact in a double, so no
        // rounding changes the stored TimeSpan.
        AddTimeZone(StringTable.GetString(-1747267902), StringTable.GetString(-1747267912), StringTable.GetString(-1747267924), 5.75);
        AddTimeZone(StringTable.GetString(-1747267959), StringTable.GetString(-1747267735), StringTable.GetString(-1747267776), 12);
        // A negative fraction keeps both parts negative: -3.5 becomes minus 3 hours 30 minutes.
        AddTimeZone(StringTable.GetString(-1747267800), StringTable.GetString(-1747267831), StringTable.GetString(-1747267616), -3.5);
        AddTimeZone(StringTable.GetString(-1747267648), StringTable.GetString(-1747267676), StringTable.GetString(-1747267685), 8);
        AddTimeZone(StringTable.GetString(-1747268490), StringTable.GetString(-1747268527), StringTable.GetString(-1747268536), 7);
        AddTimeZone(StringTable.GetString(-1747268565), StringTable.GetString(-1747268598), StringTable.GetString(-1747268355), -4);
        AddTimeZone(StringTable.GetString(-1747268391), StringTable.GetString(-1747268446), StringTable.GetString(-1747268460), -8);
        AddTimeZone(StringTable.GetString(-1747268229), StringTable.GetString(-1747268265), StringTable.GetString(-1747268275), -8);
        AddTimeZone(StringTable.GetString(-1747268321), StringTable.GetString(-1747268104), StringTable.GetString(-1747268113), 5);
        AddTimeZone(StringTable.GetString(-1747268175), StringTable.GetString(-1747268206), StringTable.GetString(-1747268219), -4);
        AddTimeZone(StringTable.GetString(-1747269023), StringTable.GetString(-1747269027), StringTable.GetString(-1747269072), 1);
        AddTimeZone(StringTable.GetString(-1747269109), StringTable.GetString(-1747268889), StringTable.GetString(-1747268901), 3);
        AddTimeZone(StringTable.GetString(-1747268948), StringTable.GetString(-1747268977), StringTable.GetString(-1747268767), -3);
        AddTimeZone(StringTable.GetString(-1747268789), StringTable.GetString(-1747268822), StringTable.GetString(-1747268833), -5);
        AddTimeZone(StringTable.GetString(-1747268634), StringTable.GetString(-1747268671), StringTable.GetString(-1747268678), -4);
        AddTimeZone(StringTable.GetString(-1747269518), StringTable.GetString(-1747269528), StringTable.GetString(-1747269540), -11);
        AddTimeZone(StringTable.GetString(-1747269579), StringTable.GetString(-1747269615), StringTable.GetString(-1747269628), 7);
        AddTimeZone(StringTable.GetString(-1747269421), StringTable.GetString(-1747269427), StringTable.GetString(-1747269466), 8);
        AddTimeZone(StringTable.GetString(-1747269491), StringTable.GetString(-1747269294), StringTable.GetString(-1747269304), 2);
        AddTimeZone(StringTable.GetString(-1747269332), StringTable.GetString(-1747269362), StringTable.GetString(-1747269123), 5.5);
        AddTimeZone(StringTable.GetString(-1747269180), StringTable.GetString(-1747269214), StringTable.GetString(-1747269226), 2);
        AddTimeZone(StringTable.GetString(-1747257742), StringTable.GetString(-1747257751), StringTable.GetString(-1747257761), 8);
        AddTimeZone(StringTable.GetString(-1747257803), StringTable.GetString(-1747257834), StringTable.GetString(-1747257847), 10);
        AddTimeZone(StringTable.GetString(-1747257625), StringTable.GetString(-1747257635), StringTable.GetString(-1747257678), 9);
        // 13 hours lies outside the -12 to 12 range of the first block; TimeSpan.FromHours accepts
        // it as it is.
        AddTimeZone(StringTable.GetString(-1747257701), StringTable.GetString(-1747257487), StringTable.GetString(-1747257495), 13);
        AddTimeZone(StringTable.GetString(-1747257525), StringTable.GetString(-1747257557), StringTable.GetString(-1747257598), 8);
        AddTimeZone(StringTable.GetString(-1747257347), StringTable.GetString(-1747257380), StringTable.GetString(-1747257413), -5);
        AddTimeZone(StringTable.GetString(-1747257447), StringTable.GetString(-1747258247), StringTable.GetString(-1747258285), -7);
        AddTimeZone(StringTable.GetString(-1747258290), StringTable.GetString(-1747258315), StringTable.GetString(-1747258329), 0);
        AddTimeZone(StringTable.GetString(-1747258354), StringTable.GetString(-1747258120), StringTable.GetString(-1747258135), 12);
        // The second argument repeats a string id that an earlier call also passed as its second
        // argument. This causes no clash, because only the first argument becomes a key.
        AddTimeZone(StringTable.GetString(-1747258178), StringTable.GetString(-1747270728), StringTable.GetString(-1747258200), -2);
        AddTimeZone(StringTable.GetString(-1747257991), StringTable.GetString(-1747258005), StringTable.GetString(-1747258024), -11);
        // -4.5 becomes minus 4 hours 30 minutes.
        AddTimeZone(StringTable.GetString(-1747258071), StringTable.GetString(-1747258101), StringTable.GetString(-1747257859), -4.5);
        AddTimeZone(StringTable.GetString(-1747257896), StringTable.GetString(-1747257928), StringTable.GetString(-1747257965), 10);
        AddTimeZone(StringTable.GetString(-1747258766), StringTable.GetString(-1747258797), StringTable.GetString(-1747258811), 8);
        AddTimeZone(StringTable.GetString(-1747258846), StringTable.GetString(-1747258876), StringTable.GetString(-1747258629), 1);
        AddTimeZone(StringTable.GetString(-1747258686), StringTable.GetString(-1747258692), StringTable.GetString(-1747258736), 1);
        AddTimeZone(StringTable.GetString(-1747258540), StringTable.GetString(-1747258570), StringTable.GetString(-1747258582), 5);
        AddTimeZone(StringTable.GetString(-1747258618), StringTable.GetString(-1747258393), StringTable.GetString(-1747258430), 10);
        // After this call the table is complete. zoneOffsets is written only by AddTimeZone, which
        // is private and is called only from this static constructor.
        AddTimeZone(StringTable.GetString(-1747258460), StringTable.GetString(-1747258496), StringTable.GetString(-1747259273), 9);
    }

    /// <summary>
    /// Converts the offset with TimeSpan.FromHours and stores it under displayName with
    /// Dictionary.Add. Add throws ArgumentException for a display name already present and
    /// ArgumentNullException for a null one.
    /// </summary>
    private static void AddTimeZone(string displayName, string standardName, string daylightName, double offset)
    {
        zoneOffsets.Add(displayName, TimeSpan.FromHours(offset));
    }

    /// <summary>
    /// Returns the stored offset when timeZone matches a display name exactly and null for any
    /// other name. A null timeZone throws ArgumentNullException from ContainsKey.
    /// </summary>
    public static TimeSpan? FindZoneOffset(string timeZone)
    {
        TimeSpan? result = null;
        // The key is checked first, so an unknown name gives null instead of the
        // KeyNotFoundException that the indexer would throw.
        if (zoneOffsets.ContainsKey(timeZone))
        {
            result = new TimeSpan?(zoneOffsets[timeZone]);
        }
        return result;
    }

    /// <summary>
    /// Uses the default string comparer, so names that differ only in case are different keys.
    /// readonly fixes only the reference; AddTimeZone fills the dictionary itself.
    /// </summary>
    private static readonly Dictionary<string, TimeSpan> zoneOffsets = new Dictionary<string, TimeSpan>();
}
