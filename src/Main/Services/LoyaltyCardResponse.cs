namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds a loyalty card.</summary>
public class LoyaltyCardResponse : ServiceResponse
{
    /// <summary>Gets or sets the loyalty card.</summary>
    public LoyaltyCard LoyaltyCard { get; set; }
}
