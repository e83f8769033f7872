namespace OrchardCore.DataSources;

/// <summary>
/// Describes a data set.
/// </summary>
public sealed class DataSetDescriptor
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataSetDescriptor"/> class.
    /// </summary>
    public DataSetDescriptor(string name)
    {
        ArgumentException.ThrowIfNullOrEmpty(name);

        Name = name;
    }

    /// <summary>
    /// Gets the data set name.
    /// </summary>
    public string Name { get; }
}
