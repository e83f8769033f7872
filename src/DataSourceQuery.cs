namespace OrchardCore.DataSources;

/// <summary>
/// Specifies which data set to read and how to shape its rows.
/// </summary>
public sealed class DataSourceQuery
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataSourceQuery"/> class.
    /// </summary>
    public DataSourceQuery(string dataSet, DataSourceContext context)
    {
        ArgumentException.ThrowIfNullOrEmpty(dataSet);
        ArgumentNullException.ThrowIfNull(context);

        DataSet = dataSet;
        Context = context;
    }

    /// <summary>
    /// Gets the name of the data set to read.
    /// </summary>
    public string DataSet { get; }

    /// <summary>
    /// Gets the context of the read.
    /// </summary>
    public DataSourceContext Context { get; }

    /// <summary>
    /// Gets or sets the names of the fields to read; null or empty reads every field.
    /// </summary>
    public IReadOnlyList<string>? Fields { get; set; }

    /// <summary>
    /// Gets or sets the number of rows per batch.
    /// </summary>
    public int BatchSize { get; set; } = 500;

    /// <summary>
    /// Gets or sets the maximum number of rows to read; zero or less reads every row.
    /// </summary>
    public long MaxRows { get; set; }
}
