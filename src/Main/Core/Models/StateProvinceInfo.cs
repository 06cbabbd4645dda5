namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A state or province.</summary>
public class StateProvinceInfo
{
    /// <summary>Gets or sets the country or region id.</summary>
    public string CountryRegionId { get; set; }

    /// <summary>Gets or sets the state id.</summary>
    public string StateId { get; set; }

    /// <summary>Gets or sets the name.</summary>
    public string Name { get; set; }
}
