namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System.Collections.ObjectModel;
    using System.Runtime.InteropServices;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

    /// <summary>
    /// Global API layer for the dotcom site.
    /// </summary>
    [ComVisible(false)]
    public abstract class ChannelServiceBase : ServiceBase<ChannelController>, IChannelService
    {
        /// <summary>
        /// Gets the channel configuration.
        /// </summary>
        /// <returns>Channel configuration.</returns>
        public virtual ChannelInfoResponse GetChannelConfiguration()
        {
            // Each method here follows one pattern. The response is created before the wrapper and
            // returned after it, so the caller always gets a response object, which the action
            // fills only if it runs.
            var response = new ChannelInfoResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // The controller is cached per service instance and configured once when it is
                    // created. Setting it again here applies whatever Configuration returns now,
                    // before the channel settings are read.
                    this.Controller.SetConfiguration(this.Configuration);
                    response.ChannelConfiguration = this.Controller.GetChannelConfiguration();
                });

            return response;
        }

        /// <summary>
        /// Gets the channel tender types.
        /// </summary>
        /// <returns>Channel tender types and the effective Currency code.</returns>
        public virtual TenderTypesResponse GetChannelTenderTypes()
        {
            var tenderTypesResponse = new TenderTypesResponse();
            this.ExecuteAfterRequestValidation(
                tenderTypesResponse,
                () =>
                {
                    // The response's SetTenderTypes accessor is used rather than direct property
                    // assignment.
                    tenderTypesResponse.SetTenderTypes(this.Controller.GetTenderTypes());
                });

            return tenderTypesResponse;
        }

        /// <summary>
        /// Gets the list of available countries or regions for an Ecommerce channel.
        /// </summary>
        /// <returns>List of available countries or regions.</returns>
        public virtual CountryInfoResponse GetChannelCountryRegionInfo()
        {
            var countryInfoResponse = new CountryInfoResponse();
            this.ExecuteAfterRequestValidation(
                countryInfoResponse,
                () =>
                {
                    countryInfoResponse.Countries = this.Controller.GetCountryRegionInfo();
                });

            return countryInfoResponse;
        }

        /// <summary>
        /// Gets the state and province information for a registered country or region.
        /// </summary>
        /// <param name="countryCode">Country code to filter StateProvinceInfos.</param>
        /// <returns>Collection of state or province.</returns>
        public virtual StateProvinceInfoResponse GetStateProvinceInfo(string countryCode)
        {
            var stateProvinceInfoResponse = new StateProvinceInfoResponse();
            this.ExecuteAfterRequestValidation(
                stateProvinceInfoResponse,
                () =>
                {
                    // countryCode is passed through unchanged, including null or empty values. Any
                    // filtering or rejection happens in the controller.
                    stateProvinceInfoResponse.StateProvinces = this.Controller.GetStateProvinces(countryCode);
                });

            return stateProvinceInfoResponse;
        }
    }
}
