/*
 * Serves a fixed list of three products as one data set named Products. ProductDataSet declares
 * five fields and hands its whole array to the RecordDataSet base, which the tests show selecting,
 * ordering, coercing and batching values. ProductSource looks a data set up by name, checks read
 * permission and passes the base class's batches through unchanged.
 */
using System.Runtime.CompilerServices;
using OrchardCore.DataSources;
using Microsoft.Extensions.Localization;

namespace DataSourcesExample;

public enum Category
{
    Tools,
    Garden,
}

public sealed record Product(string Name, decimal Price, bool InStock, DateTimeOffset Added, Category Category);

/// <summary>
/// Exposes the example's products as a typed table.
/// </summary>
public sealed class ProductDataSet : RecordDataSet<Product>
{
    /// <summary>
    /// Static, so every ProductDataSet instance reads the same three records.
    /// </summary>
    private static readonly Product[] _products =
    [
        new("Hammer", 12.5m, true, new DateTimeOffset(2024, 5, 1, 9, 30, 0, TimeSpan.FromHours(2)), Category.Tools),
        new("Rake", 19.99m, false, new DateTimeOffset(2024, 6, 12, 14, 0, 0, TimeSpan.Zero), Category.Garden),
        new("Saw", 24m, true, new DateTimeOffset(2024, 7, 3, 8, 15, 0, TimeSpan.FromHours(-5)), Category.Tools),
    ];

    public ProductDataSet()
        : base(new DataSetDescriptor("Products"))
    {
        // The order of these AddField calls is the declared order that rows follow, as the tests
        // show for RecordDataSet.
        AddField("Name", null, DataFieldType.Text, product => product.Name);
        AddField("Price", null, DataFieldType.Decimal, product => product.Price);
        AddField("InStock", "In stock", DataFieldType.Boolean, product => product.InStock);
        AddField("Added", null, DataFieldType.DateTime, product => product.Added);
        // The enum is read through a Text field, so, as in the tests' Color case, it comes out as
        // its name, such as Tools.
        AddField("Category", null, DataFieldType.Text, product => product.Category);
    }

    /// <summary>
    /// The query is ignored here; every product is returned and the base class applies the query to
    /// them.
    /// </summary>
    protected override IAsyncEnumerable<Product> LoadAsync(DataSourceQuery query, CancellationToken cancellationToken)
        => _products.ToAsyncEnumerable();
}

/// <summary>
/// A data source with the one products data set.
/// </summary>
public sealed class ProductSource : IDataSource
{
    private readonly ProductDataSet _products = new();

    public static string Name => "Products";

    public static LocalizedString DisplayName => new("Products", "Products");

    public static LocalizedString Description => new("The products held by the example.", "The products held by the example.");

    public Task<IReadOnlyList<DataSetDescriptor>> GetDataSetsAsync(DataSourceContext context, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<DataSetDescriptor>>([_products.Descriptor]);

    public Task<DataSetSchema> GetSchemaAsync(string dataSet, DataSourceContext context, CancellationToken cancellationToken = default)
        => Task.FromResult(new DataSetSchema(Find(dataSet).Fields));

    /// <summary>
    /// As an async iterator, the null check and the permission check run only once enumeration
    /// begins, not when ReadAsync is called; in Program a refused read therefore throws from inside
    /// WriteAsync, after any header line.
    /// </summary>
    public async IAsyncEnumerable<DataBatch> ReadAsync(DataSourceQuery query, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(query);

        var dataSet = Find(query.DataSet);
        if (!await dataSet.CanReadAsync(query.Context, cancellationToken))
        {
            throw new UnauthorizedAccessException($"The current user cannot read the data set '{query.DataSet}'.");
        }

        await foreach (var batch in dataSet.ReadAsync(query, cancellationToken))
        {
            yield return batch;
        }
    }

    /// <summary>
    /// The == comparison is ordinal and case-sensitive, so a request for products throws
    /// ArgumentException.
    /// </summary>
    private ProductDataSet Find(string dataSet)
        => dataSet == _products.Descriptor.Name ? _products : throw new ArgumentException($"Unknown data set '{dataSet}'.", nameof(dataSet));
}
