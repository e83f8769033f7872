namespace OrchardCore.DataSources.Files;

/// <summary>
/// Represents a file format that can contain multiple sheets.
/// </summary>
public interface IDataWorkbookFormat : IDataFileFormat
{
    /// <summary>
    /// Writes multiple data sheets to a single file.
    /// </summary>
    Task<IReadOnlyList<long>> WriteSheetsAsync(Stream stream, IReadOnlyList<DataSheet> sheets, DataFileOptions options, CancellationToken cancellationToken = default);
}
