/*
 * Checks both managers against one provider built by Services. It registers a text format, a
 * workbook format derived from it and a third descriptor reusing the text type, plus two source
 * descriptors for one type. It then asserts which registrations survive, how names and extensions
 * are looked up, and that created instances get their constructor dependencies from the provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using OrchardCore.DataSources.Files;
using Microsoft.Extensions.Localization;

namespace OrchardCore.DataSources.Tests;

public sealed class ManagerTests
{
    /// <summary>
    /// An empty singleton whose identity shows that the manager injected the provider's instance.
    /// </summary>
    private sealed class Dependency;

    /// <summary>
    /// Left unsealed so BookFormat can derive from it; the other members throw because only lookup
    /// and creation are tested.
    /// </summary>
    private class TextFormat(Dependency dependency) : IDataFileFormat
    {
        public Dependency Dependency { get; } = dependency;

        public static string Name => "Text";

        public static LocalizedString DisplayName => new("Text", "Text");

        public static string? Extension => "txt";

        public static string ContentType => "text/plain";

        public Task<long> WriteAsync(Stream stream, IReadOnlyList<DataField> fields, IAsyncEnumerable<DataBatch> batches, DataFileOptions options, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        public IAsyncEnumerable<DataBatch> ReadAsync(Stream stream, DataFileOptions options, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();
    }

    private sealed class BookFormat(Dependency dependency) : TextFormat(dependency), IDataWorkbookFormat
    {
        public Task<IReadOnlyList<long>> WriteSheetsAsync(Stream stream, IReadOnlyList<DataSheet> sheets, DataFileOptions options, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();
    }

    private sealed class Source : IDataSource
    {
        public static string Name => "Source";

        public static LocalizedString DisplayName => new("Source", "Source");

        public static LocalizedString Description => new("A source.", "A source.");

        public Task<IReadOnlyList<DataSetDescriptor>> GetDataSetsAsync(DataSourceContext context, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        public Task<DataSetSchema> GetSchemaAsync(string dataSet, DataSourceContext context, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        public IAsyncEnumerable<DataBatch> ReadAsync(DataSourceQuery query, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();
    }

    private static IServiceProvider Services()
    {
        var services = new ServiceCollection().AddSingleton<Dependency>();
        // Again reuses TextFormat's type, and the test expects GetFormats to list only Text and
        // Book, so the second descriptor for a type is dropped.
        services.Configure<DataFileFormatOptions>(options => options
            .Add(new DataFileFormatDescriptor(TextFormat.Name, TextFormat.DisplayName, TextFormat.Extension, TextFormat.ContentType, typeof(TextFormat)))
            .Add(new DataFileFormatDescriptor("Book", new("Book", "Book"), "book", "application/octet-stream", typeof(BookFormat)))
            .Add(new DataFileFormatDescriptor("Again", new("Again", "Again"), "again", "text/plain", typeof(TextFormat))));
        // DataSourceOptions.Add ignores the second descriptor because its type matches the first,
        // so only Source remains.
        services.Configure<DataSourceOptions>(options => options
            .Add(new DataSourceDescriptor(Source.Name, Source.DisplayName, Source.Description, typeof(Source)))
            .Add(new DataSourceDescriptor("Again", Source.DisplayName, Source.Description, typeof(Source))));

        return services.AddSingleton<IDataFileFormatManager, DataFileFormatManager>()
            .AddSingleton<IDataSourceManager, DataSourceManager>()
            .BuildServiceProvider();
    }

    [Fact]
    public void FormatManagerFindsAndCreatesRegisteredFormats()
    {
        var services = Services();
        var manager = services.GetRequiredService<IDataFileFormatManager>();

        Assert.Equal(["Text", "Book"], manager.GetFormats().Select(format => format.Name));
        // The extension comparison ignores case, so BOOK finds the format registered with book.
        Assert.Equal("Book", manager.GetDescriptorByFileName("report.BOOK")?.Name);
        Assert.Equal("Text", manager.GetDescriptorByFileName("notes.txt")?.Name);
        Assert.Null(manager.GetDescriptorByFileName("notes.csv"));
        // A name with no dot has no extension and matches nothing, even though it equals a
        // registered extension.
        Assert.Null(manager.GetDescriptorByFileName("txt"));
        // Only BookFormat implements IDataWorkbookFormat, and only its descriptor is expected to
        // report IsWorkbook.
        Assert.True(manager.GetDescriptor("Book").IsWorkbook);
        Assert.False(manager.GetDescriptor("Text").IsWorkbook);
        // Name lookup is ordinal, so lowercase text fails and the message quotes the requested
        // name.
        Assert.Contains("'text'", Assert.Throws<ArgumentException>(() => manager.GetDescriptor("text")).Message);

        var format = Assert.IsType<BookFormat>(manager.GetFormat("Book"));
        // ActivatorUtilities filled the constructor from the provider, so the same singleton comes
        // back.
        Assert.Same(services.GetRequiredService<Dependency>(), format.Dependency);
    }

    [Fact]
    public void SourceManagerFindsAndCreatesRegisteredSources()
    {
        var manager = Services().GetRequiredService<IDataSourceManager>();

        Assert.Equal(["Source"], manager.GetDataSources().Select(source => source.Name));
        Assert.Equal(typeof(Source), manager.GetDescriptor("Source").Type);
        Assert.IsType<Source>(manager.GetDataSource("Source"));
        // GetDataSource throws through GetDescriptor before any instance is created.
        Assert.Contains("'Missing'", Assert.Throws<ArgumentException>(() => manager.GetDataSource("Missing")).Message);
    }
}
