/*
 * Runs every public job of the example's channel, checkout, customer, loyalty, order and pricing
 * services against sample data, then checks the rules those jobs keep. Each test gets its own
 * instance and therefore a new operating unit number, so ChannelDatabase.Open hands every test an
 * empty store that SampleChannel.Open seeds, and no test sees another's writes. The services and
 * the test share that one database object and the storefront's session, so a test can change the
 * session or the rows and then watch a service react.
 */
namespace Sdk.Tests;

using System;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;
using StorefrontExample;
using Stubs;
using Xunit;

/// <summary>Each job of the example's services over a fresh sample channel, then the rules they rest on.</summary>
public class ServiceTests
{
    /// <summary>
    /// A new Guid per instance keeps the seeded database of one test apart from all others in the
    /// static database map.
    /// </summary>
    private readonly Storefront storefront = SampleChannel.Open(Guid.NewGuid().ToString());
    /// <summary>
    /// The tests expect the US address to get both delivery options and the Canadian one only
    /// Standard.
    /// </summary>
    private readonly Address us = new() { CountryRegionId = "US" }, canada = new() { CountryRegionId = "CA" };
    private readonly ChannelDatabase database;
    private readonly ChannelService channel;
    private readonly CheckoutService checkout;
    private readonly CustomerService customers;
    private readonly LoyaltyService loyalty;
    private readonly OrderService orders;
    private readonly PricingService pricing;

    public ServiceTests()
    {
        // Opens the same database object the services reach, because Open returns the existing
        // entry for a known number.
        this.database = ChannelDatabase.Open(this.storefront.OperatingUnitNumber);
        this.channel = new ChannelService(this.storefront);
        this.checkout = new CheckoutService(this.storefront);
        this.customers = new CustomerService(this.storefront);
        this.loyalty = new LoyaltyService(this.storefront);
        this.orders = new OrderService(this.storefront);
        this.pricing = new PricingService(this.storefront);
    }

    [Fact]
    public void GetChannelConfiguration()
    {
        Assert.Equal("USD", this.channel.GetChannelConfiguration().ChannelConfiguration.CurrencyCode);
    }

    [Fact]
    public void GetChannelTenderTypes()
    {
        var r = this.channel.GetChannelTenderTypes();
        // Compares all three flags at once as a tuple; the sample channel takes credit and gift
        // cards but not loyalty cards.
        Assert.Equal((true, true, false), (r.HasCreditCardPayment, r.HasGiftCardPayment, r.HasLoyaltyCardPayment));
    }

    [Fact]
    public void GetChannelCountryRegionInfo()
    {
        Assert.Equal(2, this.channel.GetChannelCountryRegionInfo().Countries.Count);
    }

    [Fact]
    public void GetStateProvinceInfo()
    {
        Assert.Equal(new[] { "WA", "OR" }, this.channel.GetStateProvinceInfo("US").StateProvinces.Select(s => s.StateId));
    }

    [Fact]
    public void GetDeliveryOptionsInfo()
    {
        Assert.Equal(2, this.checkout.GetDeliveryOptionsInfo().DeliveryOptions.Count);
    }

    [Fact]
    public void GetDeliveryPreferences()
    {
        // Each of the two checkout cart lines, with no address chosen yet, is expected to offer
        // both delivery options.
        Assert.Equal(new[] { ("L1", 2), ("L2", 2) }, this.checkout.GetDeliveryPreferences().CartDeliveryPreferences.Select(p => (p.LineId, p.DeliveryOptions.Count)));
    }

    [Fact]
    public void GetOrderDeliveryOptionsForShipping()
    {
        Assert.Equal("Standard", Assert.Single(this.checkout.GetOrderDeliveryOptionsForShipping(this.canada).DeliveryOptions).Id);
    }

    [Fact]
    public void GetLineDeliveryOptionsForShipping()
    {
        var lines = this.checkout.GetLineDeliveryOptionsForShipping(new[] { new SelectedLineShippingInfo { LineId = "L1", ShipToAddress = this.us }, new SelectedLineShippingInfo { LineId = "L2", ShipToAddress = this.canada } });
        // Options are worked out per line from that line's own address, so L1 to the US gets 2 and
        // L2 to Canada gets 1.
        Assert.Equal(new[] { ("L1", 2), ("L2", 1) }, lines.LineDeliveryOptions.Select(l => (l.LineId, l.DeliveryOptions.Count)));
    }

    [Fact]
    public void SetOrderDeliveryOption()
    {
        var cart = this.checkout.SetOrderDeliveryOption(new() { DeliveryModeId = "Express", CustomAddress = this.us }, ShoppingCartDataLevel.Minimal).ShoppingCart;
        // The expected total implies a 45 item subtotal: 45 plus the 15 Express charge gives 60.
        Assert.Equal(("Express", 15m, 60m), (cart.DeliveryModeId, cart.DeliveryModeChargeAmount, cart.TotalAmount));
    }

    [Fact]
    public void SetLineDeliveryOptions()
    {
        var cart = this.checkout.SetLineDeliveryOptions(new[] { new SelectedLineDeliveryOption { LineId = "L2", DeliveryModeId = "Standard", CustomAddress = this.canada } }, ShoppingCartDataLevel.Minimal).ShoppingCart;
        // Only L2 gets a mode, so the total is the 45 subtotal plus L2's 5 Standard charge, 50.
        Assert.Equal(("Standard", 5m, 50m), (cart.Items[1].DeliveryModeId, cart.Items[1].DeliveryModeChargeAmount, cart.TotalAmount));
    }

    [Fact]
    public void CreateOrder()
    {
        // The tenders add up to 25 plus 20, the 45 cart total; the first line keeps the default
        // tender type, CreditCard.
        var r = this.checkout.CreateOrder(new TenderDataLine[] { new() { Amount = 25 }, new() { TenderType = TenderType.GiftCard, Amount = 20, GiftCardId = "G1" } }, "a@b.c");
        // Index 1 because the seeded order sits at index 0; the returned number is expected to be
        // the new order's TransactionId.
        Assert.Equal(this.database.SalesOrders[1].TransactionId, r.OrderNumber);
        Assert.Empty(this.database.Carts[0].Items);
        Assert.False(this.storefront.Session.CartIds.ContainsKey(CartType.Checkout));
        // The gift card tender of 20 is expected to take G1 from its seeded 50 down to 30.
        Assert.Equal(30, this.database.GiftCards[0].Balance);
    }

    [Fact]
    public void GetPaymentCardTypes()
    {
        Assert.Equal(new[] { "Visa", "MasterCard" }, this.checkout.GetPaymentCardTypes().CardTypes);
    }

    [Fact]
    public void GetGiftCardInformation()
    {
        Assert.Equal(50, this.checkout.GetGiftCardInformation("G1").GiftCardInformation.Balance);
    }

    [Fact]
    public void IsAuthenticatedSession()
    {
        Assert.True(this.checkout.IsAuthenticatedSession().IsTrue);
    }

    [Fact]
    public void GetUserEmail()
    {
        Assert.Equal("ana@example.com", this.checkout.GetUserEmail().Value);
    }

    [Fact]
    public void GetCustomer()
    {
        Assert.Equal("Ana", this.customers.GetCustomer().Customer.FirstName);
    }

    [Fact]
    public void CreateCustomer()
    {
        this.storefront.Session.CustomerId = null;
        var customer = this.customers.CreateCustomer(new Customer()).Customer;
        Assert.Equal(customer.AccountNumber, this.storefront.Session.CustomerId);
        // The new row comes after the seeded customer, and its user identifier is expected to be
        // the signed-in user's.
        Assert.Equal("user-1", this.database.Customers[1].UserIdentifier);
    }

    [Fact]
    public void CreateCustomerByEmail()
    {
        this.storefront.Session.CustomerId = null;
        var customer = this.customers.CreateCustomerByEmail("new@example.com", "token-1").Customer;
        Assert.Equal((customer.AccountNumber, "new@example.com"), (this.storefront.Session.CustomerId, this.database.Customers[1].Email));
        // Creating by email is expected to use up the activation token, leaving no token in the
        // store.
        Assert.Empty(this.database.ActivationTokens);
    }

    [Fact]
    public void SearchCustomers()
    {
        this.storefront.Session.CustomerId = null;
        // The search is expected to match the email without regard to case.
        Assert.True(this.customers.SearchCustomers("ANA@example.com"));
        Assert.False(this.customers.SearchCustomers("bo@example.com"));
    }

    [Fact]
    public void UpdateCustomer()
    {
        this.customers.UpdateCustomer(new Customer { FirstName = "Anna" });
        Assert.Equal("Anna", this.database.Customers[0].FirstName);
    }

    [Fact]
    public void GetAddresses()
    {
        Assert.Equal("Seattle", Assert.Single(this.customers.GetAddresses().Addresses).City);
    }

    [Fact]
    public void UpdateAddresses()
    {
        long recordId = this.database.Customers[0].Addresses[0].RecordId;
        this.customers.UpdateAddresses(new[] { new Address { City = "Portland" }, new Address { RecordId = recordId, City = "Tacoma" } });
        // An address carrying an existing RecordId replaces that row in place, while one without
        // it is appended after.
        Assert.Equal(new[] { "Tacoma", "Portland" }, this.database.Customers[0].Addresses.Select(a => a.City));
    }

    [Fact]
    public void AssociateCustomer()
    {
        Assert.Equal("C1", this.customers.AssociateCustomer("ana@example.com", "Ana", "Lee", "user-2").Value);
        Assert.Equal("user-2", this.database.Customers[0].UserIdentifier);
    }

    [Fact]
    public void GenerateLoyaltyCardId()
    {
        var cart = this.loyalty.GenerateLoyaltyCardId(false, ShoppingCartDataLevel.Minimal).ShoppingCart;
        // False selects the shopping cart S1; the issued card becomes the second loyalty card,
        // owned by customer C1.
        Assert.Equal(("S1", cart.LoyaltyCardId, "C1"), (cart.CartId, this.database.LoyaltyCards[1].CardNumber, this.database.LoyaltyCards[1].CustomerId));
    }

    [Fact]
    public void GetLoyaltyCards()
    {
        Assert.Equal("LC1", Assert.Single(this.loyalty.GetLoyaltyCards().LoyaltyCards).CardNumber);
    }

    [Fact]
    public void GetLoyaltyCardStatus()
    {
        Assert.Equal(100, this.loyalty.GetLoyaltyCardStatus("LC1").LoyaltyCard.Points);
    }

    [Fact]
    public void GetAllLoyaltyCardsStatus()
    {
        Assert.Equal(100, Assert.Single(this.loyalty.GetAllLoyaltyCardsStatus().LoyaltyCards).Points);
    }

    [Fact]
    public void GetLoyaltyCardTransactions()
    {
        // Of LC1's transactions, the test expects the points 10 and -30, in that order.
        Assert.Equal(new[] { 10m, -30m }, this.loyalty.GetLoyaltyCardTransactions("LC1", "Points", 2).LoyaltyCardTransactions.Select(t => t.Points));
    }

    [Fact]
    public void UpdateLoyaltyCardId()
    {
        Assert.Equal("LC1", this.loyalty.UpdateLoyaltyCardId(true, "LC1", ShoppingCartDataLevel.Minimal).ShoppingCart.LoyaltyCardId);
    }

    [Fact]
    public void GetSalesOrdersByCustomer()
    {
        var order = Assert.Single(this.orders.GetSalesOrdersByCustomer(true).SalesOrders);
        Assert.Equal(("SO1", "Red shirt"), (order.SalesId, order.Items[0].ProductDetails));
    }

    [Fact]
    public void GetCommittedSalesOrder()
    {
        Assert.Equal("CF1", this.orders.GetCommittedSalesOrder("SO1", true).SalesOrder.ConfirmationId);
    }

    [Fact]
    public void GetCommittedSalesOrderByConfirmationId()
    {
        Assert.Equal("SO1", this.orders.GetCommittedSalesOrderByConfirmationId("CF1", true).SalesOrder.SalesId);
    }

    [Fact]
    public void GetPendingSalesOrder()
    {
        string number = this.checkout.CreateOrder(new[] { new TenderDataLine { Amount = 45 } }, "a@b.c").OrderNumber;
        var order = this.orders.GetPendingSalesOrder(number, true).SalesOrder;
        // A single 45 tender covers the cart, and the pending order is read back by the number
        // CreateOrder returned.
        Assert.Equal((45m, "Blue jeans"), (order.TotalAmount, order.Items[1].ProductDetails));
    }

    [Fact]
    public void GetActiveListingPrice()
    {
        long[] ids = { 101 }, tiers = { 3 };
        // Listing 101 has a base price of 10, a catalog price of 9 and a tier price of 8; with
        // both catalog and tier the result is also 8.
        var prices = new[] { this.pricing.GetActiveListingPrice(ids), this.pricing.GetActiveListingPricePerCatalog(ids, 1, 7), this.pricing.GetActiveListingPriceWithAffiliationsApplied(ids, tiers), this.pricing.GetActiveListingPricePerCatalogWithAffiliationsApplied(ids, 1, 7, tiers) };
        Assert.Equal(new[] { 10m, 9m, 8m, 8m }, prices.Select(r => r.ListingPrices[0].Price));
    }

    [Fact]
    public void GetIndependentProductPriceDiscount()
    {
        long[] ids = { 101 }, tiers = { 3 };
        var prices = new[] { this.pricing.GetIndependentProductPriceDiscount(ids), this.pricing.GetIndependentProductPriceDiscountPerCatalog(ids, 1, 7), this.pricing.GetIndependentProductPriceDiscountWithAffiliationsApplied(ids, tiers), this.pricing.GetIndependentProductPriceDiscountPerCatalogWithAffiliationsApplied(ids, 1, 7, tiers) };
        // Each pair is the price without affiliations plus a discount down to the affiliated
        // price: tier only gives 10 minus 2, and catalog with tier gives 9 minus 1, both 8.
        Assert.Equal(new[] { (10m, 0m), (9m, 0m), (10m, 2m), (9m, 1m) }, prices.Select(r => (r.ListingPrices[0].Price, r.ListingPrices[0].DiscountAmount)));
    }

    [Fact]
    public void CartMustExistAndBelongToTheCustomer()
    {
        // An id that matches no cart must give exactly one error.
        this.storefront.Session.CartIds[CartType.Checkout] = "K9";
        Assert.Single(this.checkout.GetDeliveryPreferences().Errors);
        this.storefront.Session.CartIds[CartType.Checkout] = "K1";
        // A known cart read under another customer must also be refused with one error.
        this.storefront.Session.CustomerId = "C2";
        Assert.Single(this.checkout.GetOrderDeliveryOptionsForShipping(this.us).Errors);
    }

    [Fact]
    public void DataLevelFillsProductDetailsThatMustBeIndexed()
    {
        var selected = new SelectedDeliveryOption { DeliveryModeId = "Standard", CustomAddress = this.us };
        // Minimal leaves product details empty, and All fills them from the storefront's products.
        Assert.Null(this.checkout.SetOrderDeliveryOption(selected, ShoppingCartDataLevel.Minimal).ShoppingCart.Items[0].ProductDetails);
        Assert.Equal("Red shirt", this.checkout.SetOrderDeliveryOption(selected, ShoppingCartDataLevel.All).ShoppingCart.Items[0].ProductDetails);
        this.storefront.Products.Remove(102);
        // Once product 102 is gone, filling details at level All must fail with one error rather
        // than skip the line.
        Assert.Single(this.checkout.SetOrderDeliveryOption(selected, ShoppingCartDataLevel.All).Errors);
    }

    [Fact]
    public void DeliveryModeMustShipToTheAddress()
    {
        Assert.Single(this.checkout.SetOrderDeliveryOption(new() { DeliveryModeId = "Express", CustomAddress = this.canada }, ShoppingCartDataLevel.Minimal).Errors);
        Assert.Single(this.checkout.SetLineDeliveryOptions(new[] { new SelectedLineDeliveryOption { LineId = "L1", DeliveryModeId = "Express", CustomAddress = this.canada } }, ShoppingCartDataLevel.Minimal).Errors);
        // Neither refused call may leave a mode on the checkout cart itself or on its first line.
        Assert.Null(this.database.Carts[1].DeliveryModeId ?? this.database.Carts[1].Items[0].DeliveryModeId);
    }

    [Fact]
    public void CreateOrderRefusesWrongTenders()
    {
        // With G1 lowered to 10, each tender set below fails for a different reason: 5 leaves the
        // 45 total uncovered, loyalty cards are not taken by the channel, and nine tenders of 5
        // reach 45 but ask G1 for more than its 10.
        this.database.GiftCards[0].Balance = 10;
        TenderDataLine gift = new() { TenderType = TenderType.GiftCard, Amount = 5, GiftCardId = "G1" };
        foreach (var tenders in new[] { new[] { gift }, new[] { new TenderDataLine { TenderType = TenderType.LoyaltyCard, Amount = 45 } }, Enumerable.Repeat(gift, 9).ToArray() })
        {
            Assert.Single(this.checkout.CreateOrder(tenders, "a@b.c").Errors);
        }

        // No order is added beyond the seeded one, and the failed calls leave G1's balance at 10.
        Assert.Equal((1, 10m), (this.database.SalesOrders.Count, this.database.GiftCards[0].Balance));
    }

    [Fact]
    public void CustomerCreationNeedsTheTokenAndNoAssociation()
    {
        // While the session still has a customer, creating another is expected to give no customer
        // back.
        Assert.Null(this.customers.CreateCustomer(new Customer()).Customer);
        this.storefront.Session.CustomerId = null;
        Assert.Single(this.customers.CreateCustomerByEmail("new@example.com", "token-2").Errors);
        // A wrong token must create no customer and must leave the stored token in place.
        Assert.Equal((1, 1), (this.database.Customers.Count, this.database.ActivationTokens.Count));
    }

    [Fact]
    public void LoyaltyCardIdMustBeOwnedOrEmpty()
    {
        // Moving LC1 to C2 means the session's customer no longer owns it.
        this.database.LoyaltyCards[0].CustomerId = "C2";
        foreach (string id in new[] { "LC9", "LC1" })
        {
            // An unknown card and a card owned by someone else must each be refused with one
            // error.
            Assert.Single(this.loyalty.UpdateLoyaltyCardId(false, id, ShoppingCartDataLevel.Minimal).Errors);
        }

        this.database.Carts[0].LoyaltyCardId = "LC1";
        // An empty id is expected to clear the shopping cart's card to null, not to refuse it.
        Assert.Null(this.loyalty.UpdateLoyaltyCardId(false, string.Empty, ShoppingCartDataLevel.Minimal).ShoppingCart.LoyaltyCardId);
    }

    [Fact]
    public void OrdersWithoutLinesUnknownOrSignedOut()
    {
        Assert.Empty(this.orders.GetCommittedSalesOrder("SO1", false).SalesOrder.Items);
        // Asking without lines is expected to change only the returned order; the stored order
        // keeps its one line.
        Assert.Single(this.database.SalesOrders[0].Items);
        Assert.Single(this.orders.GetCommittedSalesOrder("SO9", false).Errors);
        this.storefront.Session.CustomerId = null;
        Assert.Equal("NotAuthorized", Assert.Single(this.orders.GetSalesOrdersByCustomer(false).Errors).ErrorCode);
    }

    [Fact]
    public void PricesApplyOnlyToTheirCatalogAndTier()
    {
        // With 8 in place of 7 and tier 4 in place of 3, none of the catalog or tier prices
        // applies, so the base 10 is expected.
        Assert.Equal(10, this.pricing.GetActiveListingPricePerCatalogWithAffiliationsApplied(new long[] { 101 }, 1, 8, new long[] { 4 }).ListingPrices[0].Price);
        // Listing 103 has no price row, so the lookup must report an error.
        Assert.Single(this.pricing.GetActiveListingPrice(new long[] { 103 }).Errors);
    }
}
