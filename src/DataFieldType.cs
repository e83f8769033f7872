namespace OrchardCore.DataSources;

/// <summary>
/// Identifies the logical type of a data field.
/// </summary>
public enum DataFieldType
{
    /// <summary>
    /// Records are coerced to one of these types when a data set reads them.
    /// </summary>
    Text,
    Integer,
    Decimal,
    Boolean,
    Date,
    DateTime,
}
