namespace OrchardCore.DataSources;

/// <summary>
/// Describes the fields of a data set.
/// </summary>
public sealed class DataSetSchema
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataSetSchema"/> class.
    /// </summary>
    public DataSetSchema(IReadOnlyList<DataField> fields)
    {
        ArgumentNullException.ThrowIfNull(fields);

        Fields = fields;
    }

    /// <summary>
    /// Gets the fields of the data set.
    /// </summary>
    public IReadOnlyList<DataField> Fields { get; }
}
