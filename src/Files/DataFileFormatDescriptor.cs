using Microsoft.Extensions.Localization;

namespace OrchardCore.DataSources.Files;

/// <summary>
/// Describes a data file format.
/// </summary>
public sealed class DataFileFormatDescriptor
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataFileFormatDescriptor"/> class.
    /// </summary>
    public DataFileFormatDescriptor(string name, LocalizedString displayName, string? extension, string contentType, Type type)
    {
        // Content type and display name are not checked here, so callers must supply valid values.
        ArgumentException.ThrowIfNullOrEmpty(name);
        ArgumentNullException.ThrowIfNull(type);

        Name = name;
        DisplayName = displayName;
        Extension = extension;
        ContentType = contentType;
        Type = type;
    }

    /// <summary>
    /// Gets the format name.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public LocalizedString DisplayName { get; }

    /// <summary>
    /// Gets the default file extension.
    /// </summary>
    public string? Extension { get; }

    /// <summary>
    /// Gets the content type.
    /// </summary>
    public string ContentType { get; }

    /// <summary>
    /// Gets the implementation type.
    /// </summary>
    public Type Type { get; }

    /// <summary>
    /// Gets a value indicating whether this format supports multiple sheets.
    /// </summary>
    public bool IsWorkbook => typeof(IDataWorkbookFormat).IsAssignableFrom(Type);
}
