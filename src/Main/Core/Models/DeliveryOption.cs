namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

using System.Collections.ObjectModel;

/// <summary>A delivery mode.</summary>
public class DeliveryOption
{
    /// <summary>Gets or sets the delivery mode id.</summary>
    public string Id { get; set; }

    /// <summary>Gets or sets the description.</summary>
    public string Description { get; set; }

    /// <summary>Gets or sets the shipping charge.</summary>
    public decimal ShippingChargeAmount { get; set; }

    /// <summary>Gets the countries or regions it ships to.</summary>
    public Collection<string> CountryRegionIds { get; } = new();
}
