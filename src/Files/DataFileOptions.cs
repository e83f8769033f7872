namespace OrchardCore.DataSources.Files;

/// <summary>
/// Specifies how reading and writing a data file should work.
/// </summary>
public sealed class DataFileOptions
{
    /// <summary>
    /// Gets or sets the delimiter used by delimited files.
    /// </summary>
    public string Delimiter { get; set; } = ",";

    /// <summary>
    /// Gets or sets a value indicating whether the first row contains field names.
    /// </summary>
    public bool HasHeaderRow { get; set; } = true;

    /// <summary>
    /// Gets or sets a value indicating whether JSON output should be indented.
    /// </summary>
    public bool Indented { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether field names should use display names.
    /// </summary>
    public bool UseDisplayNames { get; set; }

    /// <summary>
    /// Gets or sets the worksheet name used for single-sheet workbook output.
    /// </summary>
    public string? SheetName { get; set; }

    /// <summary>
    /// Gets or sets the number of records to materialize before writing a batch.
    /// </summary>
    public int BatchSize { get; set; } = 500;
}
