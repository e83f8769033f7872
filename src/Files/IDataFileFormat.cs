using Microsoft.Extensions.Localization;

namespace OrchardCore.DataSources.Files;

/// <summary>
/// Represents a data file format that can be exported, imported, or both.
/// </summary>
public interface IDataFileFormat
{
    /// <summary>
    /// Gets the unique format name.
    /// </summary>
    static abstract string Name { get; }

    /// <summary>
    /// Gets the format display name.
    /// </summary>
    static abstract LocalizedString DisplayName { get; }

    /// <summary>
    /// Gets the optional default file extension without a leading dot.
    /// </summary>
    static abstract string? Extension { get; }

    /// <summary>
    /// Gets the IANA media type used by the format.
    /// </summary>
    static abstract string ContentType { get; }

    /// <summary>
    /// Writes a shaped data batch stream to a seekable stream.
    /// </summary>
    Task<long> WriteAsync(Stream stream, IReadOnlyList<DataField> fields, IAsyncEnumerable<DataBatch> batches, DataFileOptions options, CancellationToken cancellationToken = default);

    /// <summary>
    /// Reads a data file as shaped batches.
    /// </summary>
    IAsyncEnumerable<DataBatch> ReadAsync(Stream stream, DataFileOptions options, CancellationToken cancellationToken = default);
}
