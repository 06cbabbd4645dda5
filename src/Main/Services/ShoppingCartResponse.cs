namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds a shopping cart.</summary>
public class ShoppingCartResponse : ServiceResponse
{
    /// <summary>Gets or sets the shopping cart.</summary>
    public ShoppingCart ShoppingCart { get; set; }
}
