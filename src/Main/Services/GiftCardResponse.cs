namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds a gift card.</summary>
public class GiftCardResponse : ServiceResponse
{
    /// <summary>Gets or sets the gift card.</summary>
    public GiftCardInformation GiftCardInformation { get; set; }
}
