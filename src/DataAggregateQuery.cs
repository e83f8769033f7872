namespace OrchardCore.DataSources;

/// <summary>
/// Specifies an aggregate query over a data set.
/// </summary>
public sealed class DataAggregateQuery
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataAggregateQuery"/> class.
    /// </summary>
    public DataAggregateQuery(string dataSet, DataSourceContext context, IReadOnlyList<(string Field, DataAggregate Aggregate)> fields)
    {
        ArgumentException.ThrowIfNullOrEmpty(dataSet);
        ArgumentNullException.ThrowIfNull(context);
        ArgumentNullException.ThrowIfNull(fields);

        DataSet = dataSet;
        Context = context;
        Fields = fields;
    }

    /// <summary>
    /// Gets the name of the data set to aggregate.
    /// </summary>
    public string DataSet { get; }

    /// <summary>
    /// Gets the context of the query.
    /// </summary>
    public DataSourceContext Context { get; }

    /// <summary>
    /// Gets the fields of each result row in order, each with its aggregate; <see cref="DataAggregate.None"/>
    /// marks a field that groups the rows.
    /// </summary>
    public IReadOnlyList<(string Field, DataAggregate Aggregate)> Fields { get; }
}
