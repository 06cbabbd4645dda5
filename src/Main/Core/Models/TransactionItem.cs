namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A line of a cart or order.</summary>
public class TransactionItem
{
    /// <summary>Gets or sets the line id.</summary>
    public string LineId { get; set; }

    /// <summary>Gets or sets the listing id.</summary>
    public long ListingId { get; set; }

    /// <summary>Gets or sets the product details.</summary>
    public string ProductDetails { get; set; }

    /// <summary>Gets or sets the quantity.</summary>
    public decimal Quantity { get; set; }

    /// <summary>Gets or sets the unit price.</summary>
    public decimal Price { get; set; }

    /// <summary>Gets or sets the delivery mode id.</summary>
    public string DeliveryModeId { get; set; }

    /// <summary>Gets or sets the shipping address.</summary>
    public Address ShippingAddress { get; set; }

    /// <summary>Gets or sets the delivery charge.</summary>
    public decimal DeliveryModeChargeAmount { get; set; }
}
