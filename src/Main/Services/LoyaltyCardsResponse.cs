namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds loyalty cards.</summary>
public class LoyaltyCardsResponse : ServiceResponse
{
    /// <summary>Gets or sets the loyalty cards.</summary>
    public Collection<LoyaltyCard> LoyaltyCards { get; set; }
}
