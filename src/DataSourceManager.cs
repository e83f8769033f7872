using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace OrchardCore.DataSources;

/// <summary>
/// Finds and creates the data sources registered in <see cref="DataSourceOptions"/>.
/// </summary>
public sealed class DataSourceManager : IDataSourceManager
{
    private readonly DataSourceOptions _options;
    private readonly IServiceProvider _serviceProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="DataSourceManager"/> class.
    /// </summary>
    public DataSourceManager(IOptions<DataSourceOptions> options, IServiceProvider serviceProvider)
    {
        ArgumentNullException.ThrowIfNull(options);
        ArgumentNullException.ThrowIfNull(serviceProvider);

        _options = options.Value;
        _serviceProvider = serviceProvider;
    }

    /// <inheritdoc/>
    public IReadOnlyList<DataSourceDescriptor> GetDataSources() => _options.Sources;

    /// <inheritdoc/>
    public DataSourceDescriptor GetDescriptor(string name)
        => _options.Sources.FirstOrDefault(source => string.Equals(source.Name, name, StringComparison.Ordinal))
            ?? throw new ArgumentException($"No data source named '{name}' is registered.", nameof(name));

    /// <inheritdoc/>
    public IDataSource GetDataSource(string name)
        => (IDataSource)ActivatorUtilities.CreateInstance(_serviceProvider, GetDescriptor(name).Type);
}
