namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A postal address.</summary>
public class Address
{
    /// <summary>Gets or sets the record id, 0 for a new address.</summary>
    public long RecordId { get; set; }

    /// <summary>Gets or sets the street.</summary>
    public string Street { get; set; }

    /// <summary>Gets or sets the city.</summary>
    public string City { get; set; }

    /// <summary>Gets or sets the state.</summary>
    public string State { get; set; }

    /// <summary>Gets or sets the zip code.</summary>
    public string ZipCode { get; set; }

    /// <summary>Gets or sets the country or region id.</summary>
    public string CountryRegionId { get; set; }
}
