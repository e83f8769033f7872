namespace OrchardCore.DataSources;

/// <summary>
/// Identifies an aggregate function that can be evaluated by a data source.
/// </summary>
public enum DataAggregate
{
    /// <summary>
    /// None means the field is not aggregated.
    /// </summary>
    None,
    Count,
    CountDistinct,
    Sum,
    Average,
    Min,
    Max,
    Median,
}
