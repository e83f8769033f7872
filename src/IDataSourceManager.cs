namespace OrchardCore.DataSources;

/// <summary>
/// Manages named, reusable data source implementations.
/// </summary>
public interface IDataSourceManager
{
    /// <summary>
    /// Gets all registered data sources.
    /// </summary>
    IReadOnlyList<DataSourceDescriptor> GetDataSources();

    /// <summary>
    /// Gets a data source descriptor by name.
    /// </summary>
    DataSourceDescriptor GetDescriptor(string name);

    /// <summary>
    /// Creates a data source by name.
    /// </summary>
    IDataSource GetDataSource(string name);
}
