/*
 * Resolves registered file formats by exact name or by file extension and creates them through the
 * service provider. Lookups walk the registration list in order and take the first match, and each
 * GetFormat call builds a new instance whose constructor arguments come from the provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace OrchardCore.DataSources.Files;

/// <summary>
/// Finds and creates the data file formats registered in <see cref="DataFileFormatOptions"/>.
/// </summary>
public sealed class DataFileFormatManager : IDataFileFormatManager
{
    private readonly DataFileFormatOptions _options;
    private readonly IServiceProvider _serviceProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="DataFileFormatManager"/> class.
    /// </summary>
    public DataFileFormatManager(IOptions<DataFileFormatOptions> options, IServiceProvider serviceProvider)
    {
        ArgumentNullException.ThrowIfNull(options);
        ArgumentNullException.ThrowIfNull(serviceProvider);

        _options = options.Value;
        _serviceProvider = serviceProvider;
    }

    /// <inheritdoc/>
    public IReadOnlyList<DataFileFormatDescriptor> GetFormats() => _options.Formats;

    /// <inheritdoc/>
    public DataFileFormatDescriptor GetDescriptor(string name)
        => _options.Formats.FirstOrDefault(format => string.Equals(format.Name, name, StringComparison.Ordinal))
            ?? throw new ArgumentException($"No data file format named '{name}' is registered.", nameof(name));

    /// <inheritdoc/>
    public DataFileFormatDescriptor? GetDescriptorByFileName(string fileName)
    {
        ArgumentNullException.ThrowIfNull(fileName);

        // Path.GetExtension keeps the dot, so report.BOOK yields BOOK after trimming, while txt,
        // with no dot, yields an empty string.
        var extension = Path.GetExtension(fileName).TrimStart('.');

        // An empty extension returns null at once rather than matching a format whose Extension is
        // empty; the comparison ignores case, and a null Extension never matches.
        return extension.Length == 0
            ? null
            : _options.Formats.FirstOrDefault(format => string.Equals(format.Extension, extension, StringComparison.OrdinalIgnoreCase));
    }

    /// <inheritdoc/>
    public IDataFileFormat GetFormat(string name)
        => (IDataFileFormat)ActivatorUtilities.CreateInstance(_serviceProvider, GetDescriptor(name).Type);
}
