namespace OrchardCore.DataSources;

/// <summary>
/// Configures the registered data sources.
/// </summary>
public sealed class DataSourceOptions
{
    private readonly List<DataSourceDescriptor> _sources = [];

    /// <summary>
    /// Gets the data sources.
    /// </summary>
    public IReadOnlyList<DataSourceDescriptor> Sources => _sources;

    /// <summary>
    /// Registers a data source; a second descriptor for the same implementation type is ignored.
    /// </summary>
    public DataSourceOptions Add(DataSourceDescriptor descriptor)
    {
        ArgumentNullException.ThrowIfNull(descriptor);

        if (!_sources.Any(source => source.Type == descriptor.Type))
        {
            _sources.Add(descriptor);
        }

        return this;
    }
}
