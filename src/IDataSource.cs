using Microsoft.Extensions.Localization;

namespace OrchardCore.DataSources;

/// <summary>
/// Represents a source of one or more logical data sets.
/// </summary>
public interface IDataSource
{
    /// <summary>
    /// Gets the source name.
    /// </summary>
    static abstract string Name { get; }

    /// <summary>
    /// Gets the source display name.
    /// </summary>
    static abstract LocalizedString DisplayName { get; }

    /// <summary>
    /// Gets the source description.
    /// </summary>
    static abstract LocalizedString Description { get; }

    /// <summary>
    /// Gets the data sets exposed by this source.
    /// </summary>
    Task<IReadOnlyList<DataSetDescriptor>> GetDataSetsAsync(DataSourceContext context, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a data set schema without reading records.
    /// </summary>
    Task<DataSetSchema> GetSchemaAsync(string dataSet, DataSourceContext context, CancellationToken cancellationToken = default);

    /// <summary>
    /// Reads a data set as shaped batches.
    /// </summary>
    IAsyncEnumerable<DataBatch> ReadAsync(DataSourceQuery query, CancellationToken cancellationToken = default);
}
