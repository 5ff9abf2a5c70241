using System;

namespace BellaVio
{
    /// <summary>
    /// Represents the PriorityType.
    /// </summary>
    public enum PriorityType : uint
    {
        /// <summary>
        /// Indicates urgent priority.
        /// </summary>
        Urgent = 1,
        /// <summary>
        /// Indicates normal priority.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Indicates non urgent priority.
        /// </summary>
        NotUrgent = UInt32.MaxValue,
    }
}
