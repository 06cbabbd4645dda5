namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>How much of a shopping cart is filled in.</summary>
public enum ShoppingCartDataLevel
{
    /// <summary>Only the cart's own values.</summary>
    Minimal,

    /// <summary>Also the product details of each item.</summary>
    All
}
