namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A payment of an order.</summary>
public class TenderDataLine
{
    /// <summary>Gets or sets the tender type.</summary>
    public TenderType TenderType { get; set; }

    /// <summary>Gets or sets the amount.</summary>
    public decimal Amount { get; set; }

    /// <summary>Gets or sets the gift card id.</summary>
    public string GiftCardId { get; set; }
}
