namespace BellaVio
{
    /// <summary>
    /// Represents the ImportanceType.
    /// </summary>
    public enum ImportanceType : uint
    {
        // Low
        Low = 0,
        // Normal.
        Normal = 1,
        // High
        High = 2,
    }
}
