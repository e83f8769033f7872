namespace OrchardCore.DataSources;

/// <summary>
/// Exposes a logical tabular projection over CLR entities or another record source.
/// </summary>
public interface IRecordDataSet
{
    /// <summary>
    /// Gets the data set descriptor.
    /// </summary>
    DataSetDescriptor Descriptor { get; }

    /// <summary>
    /// Gets the fields exposed by the data set.
    /// </summary>
    IReadOnlyList<DataField> Fields { get; }

    /// <summary>
    /// Determines whether the current user can read this data set.
    /// </summary>
    Task<bool> CanReadAsync(DataSourceContext context, CancellationToken cancellationToken = default);

    /// <summary>
    /// Reads the data set as batches without buffering the complete result.
    /// </summary>
    IAsyncEnumerable<DataBatch> ReadAsync(DataSourceQuery query, CancellationToken cancellationToken = default);
}
