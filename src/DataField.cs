namespace OrchardCore.DataSources;

/// <summary>
/// Describes a field of a data set.
/// </summary>
public sealed class DataField
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataField"/> class.
    /// </summary>
    public DataField(string name, string displayName, DataFieldType type, string? group = null)
    {
        ArgumentException.ThrowIfNullOrEmpty(name);
        ArgumentNullException.ThrowIfNull(displayName);

        Name = name;
        DisplayName = displayName;
        Type = type;
        Group = group;
    }

    /// <summary>
    /// Gets the field name.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public string DisplayName { get; }

    /// <summary>
    /// Gets the logical type of the field values.
    /// </summary>
    public DataFieldType Type { get; }

    /// <summary>
    /// Gets the optional group the field belongs to.
    /// </summary>
    public string? Group { get; }
}
