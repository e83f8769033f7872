// Stand-in for the outside localization package's LocalizationSource, which is not served here.
// It only holds the text it is made from; nothing is translated.
namespace OrchardCore.Localization;

/// <summary>
/// Represents a localizable text.
/// </summary>
public sealed class LocalizationSource
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LocalizationSource"/> class.
    /// </summary>
    public LocalizationSource(string value)
    {
        ArgumentNullException.ThrowIfNull(value);

        Value = value;
    }

    /// <summary>
    /// Gets the text.
    /// </summary>
    public string Value { get; }

    /// <inheritdoc/>
    public override string ToString() => Value;
}
