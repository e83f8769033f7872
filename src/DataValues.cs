using System.Globalization;

namespace OrchardCore.DataSources;

/// <summary>
/// Converts values to the CLR types of data field types.
/// </summary>
public static class DataValues
{
    /// <summary>
    /// Converts a value to the CLR type of a field type with the invariant culture. Null stays null, and so
    /// does blank text for every type but <see cref="DataFieldType.Text"/>.
    /// </summary>
    public static object? Coerce(object? value, DataFieldType type)
    {
        if (value is null || type != DataFieldType.Text && value is string text && string.IsNullOrWhiteSpace(text))
        {
            return null;
        }

        return type switch
        {
            DataFieldType.Text => Convert.ToString(value, CultureInfo.InvariantCulture),
            DataFieldType.Integer => Convert.ToInt64(value, CultureInfo.InvariantCulture),
            DataFieldType.Decimal => Convert.ToDecimal(value, CultureInfo.InvariantCulture),
            DataFieldType.Boolean => Convert.ToBoolean(value, CultureInfo.InvariantCulture),
            DataFieldType.Date => value as DateOnly? ?? DateOnly.FromDateTime(ToUtcDateTime(value)),
            DataFieldType.DateTime => ToUtcDateTime(value),
            _ => throw new ArgumentOutOfRangeException(nameof(type)),
        };
    }

    private static DateTime ToUtcDateTime(object value)
    {
        var dateTime = value switch
        {
            DateTimeOffset offset => offset.UtcDateTime,
            DateOnly date => date.ToDateTime(TimeOnly.MinValue),
            string text => DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal),
            _ => Convert.ToDateTime(value, CultureInfo.InvariantCulture),
        };

        return dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
    }
}
