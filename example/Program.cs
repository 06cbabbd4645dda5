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
        var home = new Address { Street = "1 Main St", City = "Seattle", State = "WA", ZipCode = "98101", CountryRegionId = "US" };
        void Print(ServiceResponse response, Func<string> line)
        {
            Console.WriteLine(response.Errors.Count == 0 ? line() : "Error: " + string.Join("; ", response.Errors.Select(e => e.ErrorMessage)));
        }

        var configuration = channel.GetChannelConfiguration();
        Print(configuration, () => "Currency: " + configuration.ChannelConfiguration.CurrencyCode);
        var tenders = channel.GetChannelTenderTypes();
        Print(tenders, () => $"Credit card: {tenders.HasCreditCardPayment}, gift card: {tenders.HasGiftCardPayment}, loyalty card: {tenders.HasLoyaltyCardPayment}");
        var countries = channel.GetChannelCountryRegionInfo();
        Print(countries, () => "Countries: " + string.Join(", ", countries.Countries.Select(c => c.Name)));
        var states = channel.GetStateProvinceInfo("US");
        Print(states, () => "States of US: " + string.Join(", ", states.StateProvinces.Select(s => s.Name)));
        var options = checkout.GetOrderDeliveryOptionsForShipping(home);
        Print(options, () => "Delivery options to Seattle: " + string.Join(", ", options.DeliveryOptions.Select(o => o.Id)));
        var refused = checkout.SetOrderDeliveryOption(new SelectedDeliveryOption { DeliveryModeId = "Express", CustomAddress = new Address { CountryRegionId = "CA" } }, ShoppingCartDataLevel.All);
        Print(refused, () => "Express to Canada was taken");
        var cart = checkout.SetOrderDeliveryOption(new SelectedDeliveryOption { DeliveryModeId = "Standard", CustomAddress = home }, ShoppingCartDataLevel.All);
        Print(cart, () => $"Checkout cart: delivery {cart.ShoppingCart.DeliveryModeId}, total {cart.ShoppingCart.TotalAmount}");
        var order = checkout.CreateOrder(new[] { new TenderDataLine { TenderType = TenderType.CreditCard, Amount = 30 }, new TenderDataLine { TenderType = TenderType.GiftCard, Amount = 20, GiftCardId = "G1" } }, "ana@example.com");
        Print(order, () => "Order number: " + order.OrderNumber);
        var giftCard = checkout.GetGiftCardInformation("G1");
        Print(giftCard, () => "Gift card balance: " + giftCard.GiftCardInformation.Balance);
        var pending = new OrderService(storefront).GetPendingSalesOrder(order.OrderNumber, true);
        Print(pending, () => $"Pending order {pending.SalesOrder.TransactionId}: {pending.SalesOrder.Items.Count} lines, total {pending.SalesOrder.TotalAmount}");
        var loyalty = new LoyaltyService(storefront).GetLoyaltyCardStatus("LC1");
        Print(loyalty, () => "Loyalty card LC1 points: " + loyalty.LoyaltyCard.Points);
        var prices = new PricingService(storefront).GetActiveListingPrice(new long[] { 101, 102 });
        Print(prices, () => "Prices: " + string.Join(", ", prices.ListingPrices.Select(p => $"{p.ListingId} at {p.Price}")));
    }
}
