/*
 * Exports the products data set to a file whose format is chosen by its extension. It registers
 * the product source and the delimited-text format, builds the two managers, finds the format from
 * the file name, reads the schema and optionally narrows it to named fields, streams the rows into
 * the file and prints the result. Exit code 1 means no format matches the extension.
 */
using System.Security.Claims;
using DataSourcesExample;
using Microsoft.Extensions.DependencyInjection;
using OrchardCore.DataSources;
using OrchardCore.DataSources.Files;

// Usage: Example [output file] [comma-separated fields]; every field is written when none are named.
var fileName = args.Length > 0 ? args[0] : "products.csv";
// "Name, ,Price" becomes Name and Price, because blank entries are dropped and spaces trimmed.
string[] fieldNames = args.Length > 1 ? args[1].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries) : [];

var services = new ServiceCollection()
    .Configure<DataSourceOptions>(options => options
        .Add(new DataSourceDescriptor(ProductSource.Name, ProductSource.DisplayName, ProductSource.Description, typeof(ProductSource))))
    .Configure<DataFileFormatOptions>(options => options
        .Add(new DataFileFormatDescriptor(DelimitedTextFormat.Name, DelimitedTextFormat.DisplayName, DelimitedTextFormat.Extension, DelimitedTextFormat.ContentType, typeof(DelimitedTextFormat))))
    .AddSingleton<IDataSourceManager, DataSourceManager>()
    .AddSingleton<IDataFileFormatManager, DataFileFormatManager>()
    .BuildServiceProvider();

var formats = services.GetRequiredService<IDataFileFormatManager>();
var descriptor = formats.GetDescriptorByFileName(fileName);
if (descriptor is null)
{
    Console.Error.WriteLine($"No data file format writes '{fileName}': its extension matches none of them.");
    return 1;
}

var source = services.GetRequiredService<IDataSourceManager>().GetDataSource(ProductSource.Name);
var context = new DataSourceContext(new ClaimsPrincipal());
var dataSet = (await source.GetDataSetsAsync(context))[0].Name;
// Matching is case-sensitive; names that match no field drop out of the header, and the header
// keeps schema order whatever the argument order.
var fields = (await source.GetSchemaAsync(dataSet, context)).Fields
    .Where(field => fieldNames.Length == 0 || fieldNames.Contains(field.Name))
    .ToArray();

long rows;
// The stream is disposed before the file is read back, so the printed text is complete.
await using (var stream = File.Create(fileName))
{
    var query = new DataSourceQuery(dataSet, context) { Fields = fieldNames };
    rows = await formats.GetFormat(descriptor.Name).WriteAsync(stream, fields, source.ReadAsync(query), new DataFileOptions());
}

Console.WriteLine($"Wrote {rows} rows of {dataSet} to {fileName} as {descriptor.DisplayName}:");
Console.Write(File.ReadAllText(fileName));
return 0;
