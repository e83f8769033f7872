/*
 * Subclasses register fields with reader delegates through AddField and supply records through
 * LoadAsync. ReadAsync then streams those records, projects each one into a row of normalized,
 * coerced values for the selected fields, and groups the rows into DataBatch instances. _fields
 * and _readers are filled together, so every field should be added before ReadAsync runs.
 */
using System.Runtime.CompilerServices;

namespace OrchardCore.DataSources;

/// <summary>
/// Provides a strongly-typed base implementation of <see cref="IRecordDataSet"/>.
/// </summary>
/// <typeparam name="TRecord">The CLR type of the records exposed by this data set.</typeparam>
public abstract class RecordDataSet<TRecord> : IRecordDataSet
{
    /// <summary>
    /// This list and _readers are parallel: the entry at a given index in each belongs to the same
    /// field, because AddField appends to both.
    /// </summary>
    private readonly List<DataField> _fields = [];
    private readonly List<Func<TRecord, object?>> _readers = [];

    /// <summary>
    /// Initializes a new instance of the <see cref="RecordDataSet{TRecord}"/> class.
    /// </summary>
    /// <param name="descriptor">The descriptor of this data set.</param>
    protected RecordDataSet(DataSetDescriptor descriptor)
    {
        ArgumentNullException.ThrowIfNull(descriptor);

        Descriptor = descriptor;
    }

    /// <inheritdoc/>
    public DataSetDescriptor Descriptor { get; }

    /// <inheritdoc/>
    public IReadOnlyList<DataField> Fields => _fields;

    /// <inheritdoc/>
    public virtual Task<bool> CanReadAsync(DataSourceContext context, CancellationToken cancellationToken = default)
        => Task.FromResult(true);

    /// <inheritdoc/>
    public async IAsyncEnumerable<DataBatch> ReadAsync(DataSourceQuery query, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(query);

        // A null or empty query field list selects every field. Unknown names are ignored, and
        // columns keep registration order rather than query order.
        var indexes = Enumerable.Range(0, _fields.Count)
            .Where(index => query.Fields is null || query.Fields.Count == 0 || query.Fields.Contains(_fields[index].Name))
            .ToArray();

        var fields = indexes.Select(index => _fields[index]).ToArray();
        // A non-positive BatchSize falls back to 500, and a non-positive MaxRows means no row
        // limit.
        var batchSize = query.BatchSize > 0 ? query.BatchSize : 500;
        var remaining = query.MaxRows > 0 ? query.MaxRows : long.MaxValue;
        var values = new List<object?[]>(batchSize);
        var hasYieldedBatch = false;

        await foreach (var record in LoadAsync(query, cancellationToken).WithCancellation(cancellationToken))
        {
            // The decrement happens after the check: with MaxRows 2, the first two records see 2
            // and 1, while the third is loaded, sees 0 and ends the loop.
            if (remaining-- <= 0)
            {
                break;
            }

            var row = new object?[indexes.Length];
            for (var index = 0; index < indexes.Length; index++)
            {
                // indexes maps each output column to its registered reader, and the raw value is
                // normalized before being coerced to the field's declared type.
                row[index] = DataValues.Coerce(Normalize(_readers[indexes[index]](record)), fields[index].Type);
            }

            values.Add(row);
            if (values.Count == batchSize)
            {
                hasYieldedBatch = true;
                yield return new DataBatch(fields, values);
                // A new list is started for the next batch rather than reusing the list just
                // passed to DataBatch.
                values = new List<object?[]>(batchSize);
            }
        }

        // No records yields one empty batch carrying the fields, while a count that is an exact
        // multiple of batchSize adds no trailing empty batch.
        if (values.Count > 0 || !hasYieldedBatch)
        {
            yield return new DataBatch(fields, values);
        }
    }

    /// <summary>
    /// Adds a data field that is read from the current record.
    /// </summary>
    protected DataField AddField(string name, string? displayName, DataFieldType type, Func<TRecord, object?> read, string? group = null)
    {
        ArgumentException.ThrowIfNullOrEmpty(name);
        ArgumentNullException.ThrowIfNull(read);

        // Names are compared ordinally, so "Id" and "id" are distinct fields.
        if (_fields.Any(field => string.Equals(field.Name, name, StringComparison.Ordinal)))
        {
            throw new ArgumentException($"The data set '{Descriptor.Name}' already has a field named '{name}'.", nameof(name));
        }

        var field = new DataField(name, displayName ?? name, type, group);
        _fields.Add(field);
        _readers.Add(read);

        return field;
    }

    /// <summary>
    /// Loads records from the underlying source without buffering the whole data set.
    /// </summary>
    protected abstract IAsyncEnumerable<TRecord> LoadAsync(DataSourceQuery query, CancellationToken cancellationToken);

    /// <summary>
    /// An unspecified DateTime is treated as already UTC rather than converted, and enums become
    /// their names, for example DayOfWeek.Monday becomes "Monday".
    /// </summary>
    private static object? Normalize(object? value)
        => value switch
        {
            DateTimeOffset offset => offset.UtcDateTime,
            DateTime { Kind: DateTimeKind.Unspecified } dateTime => DateTime.SpecifyKind(dateTime, DateTimeKind.Utc),
            DateTime { Kind: DateTimeKind.Local } dateTime => dateTime.ToUniversalTime(),
            Enum enumValue => enumValue.ToString(),
            _ => value,
        };
}
