namespace OrchardCore.DataSources;

/// <summary>
/// Identifies an operator supported by data source filters.
/// </summary>
public enum DataFilterOperator
{
    Equals,
    NotEquals,
    Contains,
    NotContains,
    StartsWith,
    EndsWith,
    GreaterThan,
    GreaterThanOrEqual,
    LessThan,
    LessThanOrEqual,
    Between,
    In,
    NotIn,
    /// <summary>
    /// The last four operators either take no operand or take a day count rather than a comparison
    /// value.
    /// </summary>
    IsEmpty,
    IsNotEmpty,
    InLastDays,
    InNextDays,
}
