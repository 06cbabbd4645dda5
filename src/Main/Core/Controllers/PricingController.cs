/*
 * Prices listings from the channel's price records, keeping for each listing the lowest price that
 * applies, and derives tier discounts by pricing twice.
 */
namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Computes listing prices.</summary>
public class PricingController : ControllerBase
{
    /// <summary>Gets the lowest applicable price of each listing.</summary>
    public Collection<ListingPrice> GetActiveListingPrice(IEnumerable<long> listingIds, long channelId, long? catalogId, DateTime activeDate, string customerId, IEnumerable<long> affiliationLoyaltyTierIds)
    {
        var listingPrices = new Collection<ListingPrice>();
        foreach (long listingId in listingIds)
        {
            // A record without a catalog applies to every catalog and one without a tier to every
            // caller; a tiered record counts only when its tier is in the list, and a null list
            // admits none. For example, listing 101 with no catalog and tiers {3} keeps 10 and 8,
            // giving 8.
            List<decimal> prices = this.Database.Prices
                .Where(p => p.ListingId == listingId && (p.CatalogId == null || p.CatalogId == catalogId))
                .Where(p => p.AffiliationLoyaltyTierId == null || (affiliationLoyaltyTierIds != null && affiliationLoyaltyTierIds.Contains(p.AffiliationLoyaltyTierId.Value)))
                .Select(p => p.Price)
                .ToList();
            // One unpriced listing throws and fails the whole call, discarding the prices already
            // found.
            if (prices.Count == 0)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Listing {0} has no price.", listingId));
            }

            listingPrices.Add(new ListingPrice { ListingId = listingId, Price = prices.Min() });
        }

        return listingPrices;
    }

    /// <summary>Gets the price of each listing without tiers, and the discount the tiers give on it.</summary>
    public Collection<ListingPrice> GetIndependentProductPriceDiscount(IEnumerable<long> listingIds, long channelId, long? catalogId, string customerId, IEnumerable<long> affiliationLoyaltyTierIds)
    {
        Collection<ListingPrice> listingPrices = this.GetActiveListingPrice(listingIds, channelId, catalogId, DateTime.UtcNow, customerId, null);
        // The tiered pass admits every record the first pass does plus the tiered ones, so its
        // price is never higher and the discount is never negative; both lists follow listingIds
        // order, so index i pairs the same listing, for example 10 − 8 = 2 for listing 101 with
        // tier 3.
        Collection<ListingPrice> tierPrices = this.GetActiveListingPrice(listingIds, channelId, catalogId, DateTime.UtcNow, customerId, affiliationLoyaltyTierIds);
        for (int i = 0; i < listingPrices.Count; i++)
        {
            listingPrices[i].DiscountAmount = listingPrices[i].Price - tierPrices[i].Price;
        }

        return listingPrices;
    }
}
