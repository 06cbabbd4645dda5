namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds listing prices.</summary>
public class ListingPriceResponse : ServiceResponse
{
    /// <summary>Gets or sets the listing prices.</summary>
    public Collection<ListingPrice> ListingPrices { get; set; }
}
