/*
 * Opens the sample channel for operating unit 068 and builds services that share its one
 * storefront, then calls them in an order that follows a checkout: channel settings, delivery
 * options, delivery choice and order creation, then reads of the gift card, the new pending order,
 * a loyalty card and listing prices. Each call goes through the local Print, and the order number
 * that CreateOrder returns feeds the pending-order lookup.
 */
namespace StorefrontExample;

using System;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Walks a checkout through the services over the sample channel.</summary>
public static class Program
{
    /// <summary>Runs the walk, printing each result and each response error.</summary>
    public static void Main()
    {
        Storefront storefront = SampleChannel.Open("068");
        var channel = new ChannelService(storefront);
        var checkout = new CheckoutService(storefront);
        var home = new Address { City = "Seattle", CountryRegionId = "US" };
        // Print writes line(response) only when the response has no errors, otherwise every error
        // message joined by semicolons; it returns the response so a caller can read its data
        // afterwards.
        T Print<T>(T response, Func<T, string> line)
            where T : ServiceResponse
        {
            Console.WriteLine(response.Errors.Count == 0 ? line(response) : "Error: " + string.Join("; ", response.Errors.Select(e => e.ErrorMessage)));
            return response;
        }

        Print(channel.GetChannelConfiguration(), r => "Currency: " + r.ChannelConfiguration.CurrencyCode);
        Print(channel.GetChannelTenderTypes(), r => $"Tenders: credit card {r.HasCreditCardPayment}, gift card {r.HasGiftCardPayment}, loyalty card {r.HasLoyaltyCardPayment}");
        Print(channel.GetChannelCountryRegionInfo(), r => "Countries: " + string.Join(", ", r.Countries.Select(c => c.Name)));
        Print(channel.GetStateProvinceInfo("US"), r => "States of US: " + string.Join(", ", r.StateProvinces.Select(s => s.Name)));
        Print(checkout.GetOrderDeliveryOptionsForShipping(home), r => "Delivery to Seattle: " + string.Join(", ", r.DeliveryOptions.Select(o => o.Id)));
        // The sample channel lists Express for US only, and this address is in Canada; if the
        // service reports errors, Print writes them in place of the fixed text.
        Print(checkout.SetOrderDeliveryOption(new SelectedDeliveryOption { DeliveryModeId = "Express", CustomAddress = new Address { CountryRegionId = "CA" } }, ShoppingCartDataLevel.All), r => "Express to Canada");
        Print(checkout.SetOrderDeliveryOption(new SelectedDeliveryOption { DeliveryModeId = "Standard", CustomAddress = home }, ShoppingCartDataLevel.All), r => $"Checkout cart: delivery {r.ShoppingCart.DeliveryModeId}, total {r.ShoppingCart.TotalAmount}");
        // The two tender lines add up to 30 + 20 = 50, and the gift card line names G1, which the
        // sample channel loads with a balance of 50.
        var order = Print(checkout.CreateOrder(new[] { new TenderDataLine { TenderType = TenderType.CreditCard, Amount = 30 }, new TenderDataLine { TenderType = TenderType.GiftCard, Amount = 20, GiftCardId = "G1" } }, "ana@example.com"), r => "Order number: " + r.OrderNumber);
        Print(checkout.GetGiftCardInformation("G1"), r => "Gift card balance: " + r.GiftCardInformation.Balance);
        Print(new OrderService(storefront).GetPendingSalesOrder(order.OrderNumber, true), r => $"Pending order {r.SalesOrder.TransactionId}: {r.SalesOrder.Items.Count} lines, total {r.SalesOrder.TotalAmount}");
        Print(new LoyaltyService(storefront).GetLoyaltyCardStatus("LC1"), r => "Loyalty card LC1 points: " + r.LoyaltyCard.Points);
        Print(new PricingService(storefront).GetActiveListingPrice(new long[] { 101, 102 }), r => "Prices: " + string.Join(", ", r.ListingPrices.Select(p => $"{p.ListingId} at {p.Price}")));
    }
}
