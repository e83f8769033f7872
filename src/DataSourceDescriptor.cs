using Microsoft.Extensions.Localization;

namespace OrchardCore.DataSources;

/// <summary>
/// Describes a data source.
/// </summary>
public sealed class DataSourceDescriptor
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataSourceDescriptor"/> class.
    /// </summary>
    public DataSourceDescriptor(string name, LocalizedString displayName, LocalizedString description, Type type)
    {
        ArgumentException.ThrowIfNullOrEmpty(name);
        ArgumentNullException.ThrowIfNull(type);

        Name = name;
        DisplayName = displayName;
        Description = description;
        Type = type;
    }

    /// <summary>
    /// Gets the source name.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public LocalizedString DisplayName { get; }

    /// <summary>
    /// Gets the description.
    /// </summary>
    public LocalizedString Description { get; }

    /// <summary>
    /// Gets the implementation type.
    /// </summary>
    public Type Type { get; }
}
