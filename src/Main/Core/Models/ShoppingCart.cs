namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

using System.Collections.ObjectModel;

/// <summary>A shopping or checkout cart.</summary>
public class ShoppingCart
{
    /// <summary>Gets or sets the cart id.</summary>
    public string CartId { get; set; }

    /// <summary>Gets or sets the customer account number.</summary>
    public string CustomerId { get; set; }

    /// <summary>Gets the items.</summary>
    public Collection<TransactionItem> Items { get; } = new();

    /// <summary>Gets or sets the loyalty card number.</summary>
    public string LoyaltyCardId { get; set; }

    /// <summary>Gets or sets the delivery mode id.</summary>
    public string DeliveryModeId { get; set; }

    /// <summary>Gets or sets the shipping address.</summary>
    public Address ShippingAddress { get; set; }

    /// <summary>Gets or sets the delivery charge.</summary>
    public decimal DeliveryModeChargeAmount { get; set; }

    /// <summary>Gets or sets the total amount.</summary>
    public decimal TotalAmount { get; set; }
}
