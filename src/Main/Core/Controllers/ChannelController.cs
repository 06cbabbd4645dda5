namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

    /// <summary>Reads the channel's settings.</summary>
    public class ChannelController : ControllerBase
    {
        /// <summary>Gets the channel configuration.</summary>
        /// <returns>The channel configuration.</returns>
        public ChannelConfiguration GetChannelConfiguration()
        {
            return this.Database.ChannelConfiguration;
        }

        /// <summary>Gets the tender types the channel takes.</summary>
        /// <returns>The tender types.</returns>
        public Collection<TenderType> GetTenderTypes()
        {
            return this.Database.TenderTypes;
        }

        /// <summary>Gets the countries or regions of the channel.</summary>
        /// <returns>The countries or regions.</returns>
        public Collection<CountryInfo> GetCountryRegionInfo()
        {
            return this.Database.Countries;
        }

        /// <summary>Gets the states or provinces of a country or region.</summary>
        /// <param name="countryCode">The country or region id.</param>
        /// <returns>The states or provinces.</returns>
        public Collection<StateProvinceInfo> GetStateProvinces(string countryCode)
        {
            return new Collection<StateProvinceInfo>(this.Database.StateProvinces.Where(s => s.CountryRegionId == countryCode).ToList());
        }
    }
}
