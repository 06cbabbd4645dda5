/*
 * Loads a fixed set of channel data into the database opened for one operating unit and returns a
 * storefront signed in as customer C1. The storefront carries the same operating unit number,
 * which ControllerBase passes to ChannelDatabase.Open on each controller call. The data covers
 * settings, tenders, countries, delivery options, a customer with two carts, a committed order, a
 * gift card, a loyalty card history, prices and an activation token.
 */
namespace StorefrontExample;

using System;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;
using Stubs;

/// <summary>A small sample channel and a storefront signed in to it.</summary>
public static class SampleChannel
{
    /// <summary>Fills the channel database of an operating unit with sample data.</summary>
    public static Storefront Open(string operatingUnitNumber)
    {
        ChannelDatabase database = ChannelDatabase.Open(operatingUnitNumber);
        database.ChannelConfiguration = new ChannelConfiguration { CurrencyCode = "USD" };
        database.TenderTypes.Add(TenderType.CreditCard);
        database.TenderTypes.Add(TenderType.GiftCard);
        database.CardTypes.Add("Visa");
        database.CardTypes.Add("MasterCard");
        database.Countries.Add(new CountryInfo { CountryRegionId = "US", Name = "United States" });
        database.Countries.Add(new CountryInfo { CountryRegionId = "CA", Name = "Canada" });
        database.StateProvinces.Add(new StateProvinceInfo { CountryRegionId = "US", StateId = "WA", Name = "Washington" });
        database.StateProvinces.Add(new StateProvinceInfo { CountryRegionId = "US", StateId = "OR", Name = "Oregon" });
        database.StateProvinces.Add(new StateProvinceInfo { CountryRegionId = "CA", StateId = "BC", Name = "British Columbia" });
        database.DeliveryOptions.Add(new DeliveryOption { Id = "Standard", ShippingChargeAmount = 5, CountryRegionIds = { "US", "CA" } });
        database.DeliveryOptions.Add(new DeliveryOption { Id = "Express", ShippingChargeAmount = 15, CountryRegionIds = { "US" } });
        // UpdateAddresses treats RecordId 0 as a new address and matches the rest by RecordId, so
        // this seeded address takes its id from NextNumber.
        database.Customers.Add(new Customer { AccountNumber = "C1", FirstName = "Ana", LastName = "Lee", Email = "ana@example.com", UserIdentifier = "user-1", Addresses = { new Address { RecordId = database.NextNumber(), City = "Seattle", CountryRegionId = "US" } } });
        foreach (string cartId in new[] { "S1", "K1" })
        {
            // Both carts belong to C1, so LoadCart's customer check passes for the session below;
            // their lines give 2 × 10 + 1 × 25 = 45 before any delivery charge in GetTotalAmount.
            database.Carts.Add(new ShoppingCart { CartId = cartId, CustomerId = "C1", Items = { new TransactionItem { LineId = "L1", ListingId = 101, Quantity = 2, Price = 10 }, new TransactionItem { LineId = "L2", ListingId = 102, Quantity = 1, Price = 25 } } });
        }

        // SalesId is set, so OrderController treats SO1 as committed; pending orders are the ones
        // with a null SalesId.
        database.SalesOrders.Add(new SalesOrder { SalesId = "SO1", ConfirmationId = "CF1", TransactionId = "T1", CustomerId = "C1", Email = "ana@example.com", TotalAmount = 10, Items = { new TransactionItem { LineId = "L1", ListingId = 101, Quantity = 1, Price = 10 } } });
        database.GiftCards.Add(new GiftCardInformation { Id = "G1", Balance = 50 });
        database.LoyaltyCards.Add(new LoyaltyCard { CardNumber = "LC1", CustomerId = "C1" });
        // Per reward point id the four rows add up to 100 − 30 + 10 = 80 for Points and 20 for
        // Bonus.
        foreach (var (rewardPointId, points, month) in new[] { ("Points", 100m, 1), ("Points", -30m, 2), ("Bonus", 20m, 3), ("Points", 10m, 4) })
        {
            database.LoyaltyCardTransactions.Add(new LoyaltyCardTransaction { CardNumber = "LC1", RewardPointId = rewardPointId, Points = points, TransactionDate = new DateTime(2026, month, 1) });
        }

        // Listing 101 gets a base price of 10, 9 in catalog 7 and 8 for loyalty tier 3;
        // GetActiveListingPrice takes the lowest that applies, so 10 with no catalog or tier and 8
        // with catalog 7 and tier 3.
        foreach (var (catalogId, tierId, price) in new (long?, long?, decimal)[] { (null, null, 10), (7, null, 9), (null, 3, 8) })
        {
            database.Prices.Add(new PriceRecord { ListingId = 101, CatalogId = catalogId, AffiliationLoyaltyTierId = tierId, Price = price });
        }

        database.Prices.Add(new PriceRecord { ListingId = 102, Price = 25 });
        database.ActivationTokens["new@example.com"] = "token-1";
        return new Storefront
        {
            OperatingUnitNumber = operatingUnitNumber,
            Products = { [101] = "Red shirt", [102] = "Blue jeans" },
            Session = { SessionType = SessionType.Authenticated, UserEmail = "ana@example.com", UserName = "Ana Lee", UserIdentifier = "user-1", CustomerId = "C1", CartIds = { [CartType.Shopping] = "S1", [CartType.Checkout] = "K1" } },
        };
    }
}
