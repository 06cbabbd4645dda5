namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>The price of a listing.</summary>
public class ListingPrice
{
    /// <summary>Gets or sets the listing id.</summary>
    public long ListingId { get; set; }

    /// <summary>Gets or sets the price.</summary>
    public decimal Price { get; set; }

    /// <summary>Gets or sets the discount.</summary>
    public decimal DiscountAmount { get; set; }
}
