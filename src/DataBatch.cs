namespace OrchardCore.DataSources;

/// <summary>
/// Represents a batch of shaped rows.
/// </summary>
public sealed class DataBatch
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataBatch"/> class.
    /// </summary>
    public DataBatch(IReadOnlyList<DataField> fields, IReadOnlyList<object?[]> rows)
    {
        ArgumentNullException.ThrowIfNull(fields);
        ArgumentNullException.ThrowIfNull(rows);

        Fields = fields;
        Rows = rows;
    }

    /// <summary>
    /// Gets the fields of the rows.
    /// </summary>
    public IReadOnlyList<DataField> Fields { get; }

    /// <summary>
    /// Gets the rows, each with one value per field in field order.
    /// </summary>
    public IReadOnlyList<object?[]> Rows { get; }
}
