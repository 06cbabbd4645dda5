namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A gift card.</summary>
public class GiftCardInformation
{
    /// <summary>Gets or sets the gift card id.</summary>
    public string Id { get; set; }

    /// <summary>Gets or sets the balance.</summary>
    public decimal Balance { get; set; }
}
