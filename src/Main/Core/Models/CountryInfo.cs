namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A country or region.</summary>
public class CountryInfo
{
    /// <summary>Gets or sets the country or region id.</summary>
    public string CountryRegionId { get; set; }

    /// <summary>Gets or sets the name.</summary>
    public string Name { get; set; }
}
