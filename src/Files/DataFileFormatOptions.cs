namespace OrchardCore.DataSources.Files;

/// <summary>
/// Configures the data file formats registered by Orchard.
/// </summary>
public sealed class DataFileFormatOptions
{
    private readonly List<DataFileFormatDescriptor> _formats = [];

    /// <summary>
    /// Gets the file formats.
    /// </summary>
    public IReadOnlyList<DataFileFormatDescriptor> Formats => _formats;

    /// <summary>
    /// Registers a file format.
    /// </summary>
    public DataFileFormatOptions Add(DataFileFormatDescriptor descriptor)
    {
        ArgumentNullException.ThrowIfNull(descriptor);

        // Duplicates are detected by implementation type only, so a second descriptor for the same
        // type is silently ignored, even if its name differs.
        if (!_formats.Any(format => format.Type == descriptor.Type))
        {
            _formats.Add(descriptor);
        }

        return this;
    }
}
