namespace OrchardCore.DataSources;

/// <summary>
/// Represents a data source that can evaluate aggregate queries.
/// </summary>
public interface IDataAggregateSource
{
    /// <summary>
    /// Evaluates a logical aggregate query.
    /// </summary>
    Task<IReadOnlyList<object?[]>> AggregateAsync(DataAggregateQuery query, CancellationToken cancellationToken = default);
}
