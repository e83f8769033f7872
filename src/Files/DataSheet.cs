namespace OrchardCore.DataSources.Files;

/// <summary>
/// Represents a worksheet that can be written to a workbook.
/// </summary>
public sealed class DataSheet
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataSheet"/> class.
    /// </summary>
    public DataSheet(string? name, IReadOnlyList<DataField> fields, IAsyncEnumerable<DataBatch> batches)
    {
        // The name may be null, but the field list and batch stream are required.
        ArgumentNullException.ThrowIfNull(fields);
        ArgumentNullException.ThrowIfNull(batches);

        Name = name;
        Fields = fields;
        // The batch stream is stored as given, not enumerated, so rows are produced only when a
        // writer consumes it.
        Batches = batches;
    }

    /// <summary>
    /// Gets the name of the worksheet.
    /// </summary>
    public string? Name { get; }

    /// <summary>
    /// Gets the fields written to the worksheet.
    /// </summary>
    public IReadOnlyList<DataField> Fields { get; }

    /// <summary>
    /// Gets the worksheet rows as batches.
    /// </summary>
    public IAsyncEnumerable<DataBatch> Batches { get; }
}
