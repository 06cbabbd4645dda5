namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

    /// <summary>
    /// Global API layer for the dotcom site.
    /// </summary>
    [ComVisible(false)]
    public abstract class PricingServiceBase : ServiceBase<PricingController>, IPricingService
    {
        /// <summary>
        /// Gets the active listing price.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetActiveListingPrice(IEnumerable<long> listingIds)
        {
            // This delegates with null affiliation tier ids, so both entry points share one
            // implementation.
            return this.GetActiveListingPriceWithAffiliationsApplied(listingIds, null);
        }

        /// <summary>
        /// Gets the active listing price of the specified catalog.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <param name="channelId">Channel identifier.</param>
        /// <param name="catalogId">Catalog identifier.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetActiveListingPricePerCatalog(IEnumerable<long> listingIds, long channelId, long catalogId)
        {
            // This delegates with null affiliation tier ids to the per-catalog variant.
            return this.GetActiveListingPricePerCatalogWithAffiliationsApplied(listingIds, channelId, catalogId, null);
        }

        /// <summary>
        /// Gets the active listing price.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <param name="affiliationLoyaltyTierIds">Collection of affiliation loyalty tiers Ids.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetActiveListingPriceWithAffiliationsApplied(IEnumerable<long> listingIds, IEnumerable<long> affiliationLoyaltyTierIds)
        {
            // The customer id comes from the session, so customer-specific pricing always follows
            // the current user.
            var listingPrices = new ListingPriceResponse();
            this.ExecuteAfterRequestValidation(
                listingPrices,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    // Channel 0 and a null catalog are passed here, while the per-catalog variant
                    // passes both ids. Prices are evaluated as of DateTime.UtcNow when the action
                    // runs, not at a date the caller chooses.
                    listingPrices.ListingPrices = this.Controller.GetActiveListingPrice(listingIds, 0, null, DateTime.UtcNow, customerId, affiliationLoyaltyTierIds);
                });

            return listingPrices;
        }

        /// <summary>
        /// Gets the active listing price of the specified catalog.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <param name="channelId">Channel identifier.</param>
        /// <param name="catalogId">Catalog identifier.</param>
        /// <param name="affiliationLoyaltyTierIds">Collection of affiliation loyalty tiers Ids.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetActiveListingPricePerCatalogWithAffiliationsApplied(IEnumerable<long> listingIds, long channelId, long catalogId, IEnumerable<long> affiliationLoyaltyTierIds)
        {
            var listingPrices = new ListingPriceResponse();
            this.ExecuteAfterRequestValidation(
                listingPrices,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    // The same UTC timestamp rule applies here, with the caller's channel and
                    // catalog.
                    listingPrices.ListingPrices = this.Controller.GetActiveListingPrice(listingIds, channelId, catalogId, DateTime.UtcNow, customerId, affiliationLoyaltyTierIds);
                });

            return listingPrices;
        }

        /// <summary>
        /// Gets the special price and discount price.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetIndependentProductPriceDiscount(IEnumerable<long> listingIds)
        {
            // This delegates with null affiliation tier ids.
            return this.GetIndependentProductPriceDiscountWithAffiliationsApplied(listingIds, null);
        }

        /// <summary>
        /// Gets the special price and discount of the specified catalog.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <param name="channelId">Channel identifier.</param>
        /// <param name="catalogId">Catalog identifier.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetIndependentProductPriceDiscountPerCatalog(IEnumerable<long> listingIds, long channelId, long catalogId)
        {
            return this.GetIndependentProductPriceDiscountPerCatalogWithAffiliationsApplied(listingIds, channelId, catalogId, null);
        }

        /// <summary>
        /// Gets the special price and discount price.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <param name="affiliationLoyaltyTierIds">Collection of affiliation loyalty tiers Ids.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetIndependentProductPriceDiscountWithAffiliationsApplied(IEnumerable<long> listingIds, IEnumerable<long> affiliationLoyaltyTierIds)
        {
            var listingPrices = new ListingPriceResponse();
            this.ExecuteAfterRequestValidation(
                listingPrices,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    // Unlike the active listing price, the discount lookup takes no date. Channel
                    // 0 and a null catalog are passed as in
                    // GetActiveListingPriceWithAffiliationsApplied.
                    listingPrices.ListingPrices = this.Controller.GetIndependentProductPriceDiscount(listingIds, 0, null, customerId, affiliationLoyaltyTierIds);
                });

            return listingPrices;
        }

        /// <summary>
        /// Gets the special price and discount of the specified catalog.
        /// </summary>
        /// <param name="listingIds">Collection of Listing Ids.</param>
        /// <param name="channelId">Channel identifier.</param>
        /// <param name="catalogId">Catalog identifier.</param>
        /// <param name="affiliationLoyaltyTierIds">Collection of affiliation loyalty tiers Ids.</param>
        /// <returns>Collection of listing price.</returns>
        public virtual ListingPriceResponse GetIndependentProductPriceDiscountPerCatalogWithAffiliationsApplied(IEnumerable<long> listingIds, long channelId, long catalogId, IEnumerable<long> affiliationLoyaltyTierIds)
        {
            var listingPrices = new ListingPriceResponse();
            this.ExecuteAfterRequestValidation(
                listingPrices,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    // The caller's channel and catalog are passed directly, with no date.
                    listingPrices.ListingPrices = this.Controller.GetIndependentProductPriceDiscount(listingIds, channelId, catalogId, customerId, affiliationLoyaltyTierIds);
                });

            return listingPrices;
        }
    }
}
