namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>The type of a storefront session.</summary>
public enum SessionType
{
    /// <summary>No user is signed in.</summary>
    Anonymous,

    /// <summary>A user is signed in.</summary>
    Authenticated
}
