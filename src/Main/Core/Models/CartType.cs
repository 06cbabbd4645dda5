namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>The type of a cart.</summary>
public enum CartType
{
    /// <summary>The shopping cart.</summary>
    Shopping,

    /// <summary>The checkout cart.</summary>
    Checkout
}
