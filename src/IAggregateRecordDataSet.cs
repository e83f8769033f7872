namespace OrchardCore.DataSources;

/// <summary>
/// Exposes a data set that can evaluate aggregate queries.
/// </summary>
public interface IAggregateRecordDataSet : IRecordDataSet
{
    /// <summary>
    /// Evaluates a logical aggregate query.
    /// </summary>
    Task<IReadOnlyList<object?[]>> AggregateAsync(DataAggregateQuery query, CancellationToken cancellationToken = default);
}
