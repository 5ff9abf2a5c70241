/*
 * Gives names to uint state codes for an email; the enum has no logic of its own.
 */
using System;

namespace BellaVio
{
    /// <summary>
    /// Represents the state of an email before this library read it.
    /// </summary>
    public enum MailItemStateType : uint
    {
        /// <summary>
        /// New takes UInt32.MaxValue, the largest uint, which sets it apart from the other codes,
        /// all of which fall between 0x0100 and 0x0130.
        /// </summary>
        New = UInt32.MaxValue,
        Read = 0x0100,
        Unread = 0x0101,
        Submitted = 0x0102,
        Unsent = 0x0103,
        Receipt = 0x0104,
        Replied = 0x0105,
        Forwarded = 0x0106,
        Remote = 0x0107,
        Delivery = 0x0108,
        ReadReceipt = 0x0109,
        NonDeliveryReport = 0x010A,
        NonReadRecipt = 0x010B,
        RecallSuccess = 0x010C,
        RecallFailure = 0x010D,
        Tracking = 0x010E,
        OutOfOffice = 0x011B,
        Recall = 0x011C,
        Tracked = 0x130,
    }
}
