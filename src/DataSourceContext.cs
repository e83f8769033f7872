using System.Security.Claims;

namespace OrchardCore.DataSources;

/// <summary>
/// Carries the ambient state of a data source call.
/// </summary>
public sealed class DataSourceContext
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DataSourceContext"/> class.
    /// </summary>
    public DataSourceContext(ClaimsPrincipal user)
    {
        ArgumentNullException.ThrowIfNull(user);

        User = user;
    }

    /// <summary>
    /// Gets the current user.
    /// </summary>
    public ClaimsPrincipal User { get; }
}
