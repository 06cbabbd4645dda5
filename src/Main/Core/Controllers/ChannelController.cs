namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Reads the channel's settings.</summary>
public class ChannelController : ControllerBase
{
    /// <summary>Gets the channel configuration.</summary>
    public ChannelConfiguration GetChannelConfiguration()
    {
        return this.Database.ChannelConfiguration;
    }

    /// <summary>Gets the tender types the channel takes.</summary>
    public Collection<TenderType> GetTenderTypes()
    {
        return this.Database.TenderTypes;
    }

    /// <summary>Gets the countries or regions of the channel.</summary>
    public Collection<CountryInfo> GetCountryRegionInfo()
    {
        return this.Database.Countries;
    }

    /// <summary>Gets the states or provinces of a country or region.</summary>
    public Collection<StateProvinceInfo> GetStateProvinces(string countryCode)
    {
        return new Collection<StateProvinceInfo>(this.Database.StateProvinces.Where(s => s.CountryRegionId == countryCode).ToList());
    }
}
