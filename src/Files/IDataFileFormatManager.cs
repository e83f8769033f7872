namespace OrchardCore.DataSources.Files;

/// <summary>
/// Manages named, reusable data file format implementations.
/// </summary>
public interface IDataFileFormatManager
{
    /// <summary>
    /// Gets all registered data file formats.
    /// </summary>
    IReadOnlyList<DataFileFormatDescriptor> GetFormats();

    /// <summary>
    /// Gets a data file format descriptor by name.
    /// </summary>
    DataFileFormatDescriptor GetDescriptor(string name);

    /// <summary>
    /// Gets a data file format descriptor matching a file name extension.
    /// </summary>
    DataFileFormatDescriptor? GetDescriptorByFileName(string fileName);

    /// <summary>
    /// Creates a data file format by name.
    /// </summary>
    IDataFileFormat GetFormat(string name);
}
