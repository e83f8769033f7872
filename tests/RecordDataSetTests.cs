/*
 * Exercises the RecordDataSet base through a small item set built with a chosen record count. The
 * tests check that requested fields come back in declared order with values coerced to each
 * field's type, that batches honour BatchSize and MaxRows, that an empty set still yields a batch,
 * that a duplicate field name is refused, and how DataValues.Coerce treats strings, dates, blanks
 * and bad input.
 */
using System.Security.Claims;

namespace OrchardCore.DataSources.Tests;

public sealed class RecordDataSetTests
{
    private enum Color { Red, Blue }

    private sealed record Item(string Title, int Count, DateTimeOffset When, Color Color);

    private sealed class ItemDataSet : RecordDataSet<Item>
    {
        private readonly Item[] _items;

        public ItemDataSet(int count)
            : base(new DataSetDescriptor("Items"))
        {
            // Every item gets the same time, 10:00 at +02:00, and a Count equal to its 1-based
            // index.
            _items = Enumerable.Range(1, count)
                .Select(index => new Item($"Item {index}", index, new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.FromHours(2)), Color.Blue))
                .ToArray();
            AddField("Title", null, DataFieldType.Text, item => item.Title);
            AddField("Count", "Count", DataFieldType.Integer, item => item.Count);
            // An int read through a Decimal field, so the coerced value is 1m rather than 1.
            AddField("Price", "Price", DataFieldType.Decimal, item => item.Count);
            AddField("When", "When", DataFieldType.DateTime, item => item.When);
            AddField("Color", "Color", DataFieldType.Text, item => item.Color);
        }

        public void AddTitleAgain() => AddField("Title", null, DataFieldType.Text, item => item.Title);

        protected override IAsyncEnumerable<Item> LoadAsync(DataSourceQuery query, CancellationToken cancellationToken)
            => _items.ToAsyncEnumerable();
    }

    private static DataSourceQuery Query() => new("Items", new DataSourceContext(new ClaimsPrincipal()));

    private static async Task<int[]> BatchSizesAsync(int records, DataSourceQuery query)
        => (await new ItemDataSet(records).ReadAsync(query).ToListAsync()).Select(batch => batch.Rows.Count).ToArray();

    [Fact]
    public async Task ReadAsyncSelectsFieldsInDeclaredOrderAndCoercesValues()
    {
        var query = Query();
        // Requested in reverse; the batch still lists fields in declaration order.
        query.Fields = ["Color", "When", "Price", "Count"];

        var batch = Assert.Single(await new ItemDataSet(1).ReadAsync(query).ToListAsync());

        Assert.Equal(["Count", "Price", "When", "Color"], batch.Fields.Select(field => field.Name));
        var row = Assert.Single(batch.Rows);
        Assert.Equal(1L, row[0]);
        Assert.Equal(1m, row[1]);
        var when = Assert.IsType<DateTime>(row[2]);
        // 10:00 at +02:00 becomes 08:00 UTC with a Utc kind.
        Assert.Equal(new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), when);
        Assert.Equal(DateTimeKind.Utc, when.Kind);
        Assert.Equal("Blue", row[3]);
    }

    [Fact]
    public async Task ReadAsyncBatchesAndLimitsRows()
    {
        var limited = Query();
        limited.BatchSize = 2;
        limited.MaxRows = 3;
        var batched = Query();
        batched.BatchSize = 2;

        // Four records in batches of two give exactly two batches, with no trailing empty batch.
        Assert.Equal(new[] { 2, 2 }, await BatchSizesAsync(4, batched));
        // MaxRows 3 stops ten records after 2 + 1 rows.
        Assert.Equal(new[] { 2, 1 }, await BatchSizesAsync(10, limited));

        // Zero records still yield one batch, empty but carrying all five fields.
        var empty = Assert.Single(await new ItemDataSet(0).ReadAsync(Query()).ToListAsync());
        Assert.Empty(empty.Rows);
        Assert.Equal(5, empty.Fields.Count);
    }

    [Fact]
    public void AddFieldRefusesDuplicateName()
    {
        var exception = Assert.Throws<ArgumentException>(() => new ItemDataSet(0).AddTitleAgain());
        Assert.Contains("'Title'", exception.Message);
    }

    [Fact]
    public void CoerceFollowsTheFieldType()
    {
        Assert.Equal(42L, DataValues.Coerce("42", DataFieldType.Integer));
        Assert.Equal(3.5m, DataValues.Coerce("3.5", DataFieldType.Decimal));
        Assert.Equal(true, DataValues.Coerce("true", DataFieldType.Boolean));
        Assert.Equal(new DateOnly(2024, 5, 1), DataValues.Coerce("2024-05-01", DataFieldType.Date));
        // A DateTime of unspecified kind is marked UTC without shifting, so 23:00 keeps its date.
        Assert.Equal(new DateOnly(2024, 5, 1), DataValues.Coerce(new DateTime(2024, 5, 1, 23, 0, 0), DataFieldType.Date));
        // The offset is applied: 02:00 at +02:00 parses to midnight UTC.
        Assert.Equal(new DateTime(2024, 5, 1, 0, 0, 0, DateTimeKind.Utc), DataValues.Coerce("2024-05-01T02:00:00+02:00", DataFieldType.DateTime));
        Assert.Equal("12", DataValues.Coerce(12, DataFieldType.Text));
        Assert.Equal("", DataValues.Coerce("", DataFieldType.Text));
        // Blank text becomes null for every type except Text, where an empty string stays empty.
        Assert.Null(DataValues.Coerce(" ", DataFieldType.Integer));
        Assert.Null(DataValues.Coerce(null, DataFieldType.Text));
        Assert.Throws<FormatException>(() => DataValues.Coerce("abc", DataFieldType.Decimal));
    }
}
