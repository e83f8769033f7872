namespace OrchardCore.DataSources;

/// <summary>
/// Identifies a data set join operation.
/// </summary>
public enum DataJoinType
{
    /// <summary>
    /// Left and Right keep unmatched rows from one side, and Full keeps them from both sides.
    /// </summary>
    Inner,
    Left,
    Right,
    Full,
}
