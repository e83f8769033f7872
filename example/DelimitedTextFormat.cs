/*
 * Writes a data set to a stream as delimited text: an optional header line of field names or
 * display names, then one line per row of every batch, with each value formatted in the invariant
 * culture and joined by the options' delimiter. It returns the count of data rows written, and
 * reading is refused.
 */
using System.Globalization;
using OrchardCore.DataSources;
using OrchardCore.DataSources.Files;
using Microsoft.Extensions.Localization;

namespace DataSourcesExample;

/// <summary>
/// Writes delimited text; it only exports.
/// </summary>
public sealed class DelimitedTextFormat : IDataFileFormat
{
    public static string Name => "Csv";

    public static LocalizedString DisplayName => new("Comma-separated values", "Comma-separated values");

    public static string? Extension => "csv";

    public static string ContentType => "text/csv";

    public async Task<long> WriteAsync(Stream stream, IReadOnlyList<DataField> fields, IAsyncEnumerable<DataBatch> batches, DataFileOptions options, CancellationToken cancellationToken = default)
    {
        // leaveOpen keeps the caller's stream usable after the writer is disposed, and the await
        // using disposal flushes buffered lines before the task completes.
        await using var writer = new StreamWriter(stream, leaveOpen: true);
        if (options.HasHeaderRow)
        {
            await writer.WriteLineAsync(string.Join(options.Delimiter, fields.Select(field => options.UseDisplayNames ? field.DisplayName : field.Name)));
        }

        var rows = 0L;
        await foreach (var batch in batches.WithCancellation(cancellationToken))
        {
            foreach (var row in batch.Rows)
            {
                // Convert.ToString turns null into an empty string, so a null value leaves an
                // empty cell; 12.5m is written as 12.5 whatever the current culture.
                await writer.WriteLineAsync(string.Join(options.Delimiter, row.Select(value => Convert.ToString(value, CultureInfo.InvariantCulture))));
                rows++;
            }
        }

        return rows;
    }

    public IAsyncEnumerable<DataBatch> ReadAsync(Stream stream, DataFileOptions options, CancellationToken cancellationToken = default)
        => throw new NotSupportedException("Delimited text is only exported.");
}
