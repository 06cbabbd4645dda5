/*
 * Handles the delivery and payment steps of checkout on top of the cart loading and totalling in
 * ShoppingCartController. Delivery options are listed, filtered by the country of a ship-to
 * address, and chosen either for the whole cart or for single lines, which copies the option's
 * charge onto the cart or line and recomputes the total through PrepareCart. CreateOrder then
 * reloads the cart, checks the tender lines against the channel's tender types, the cart total and
 * gift card balances, debits the gift cards and adds a sales order to the channel database.
 */
namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Delivery, payment and order creation of a checkout cart.</summary>
public class CheckoutController : ShoppingCartController
{
    /// <summary>Gets all delivery options of the channel.</summary>
    public Collection<DeliveryOption> GetDeliveryOptionsInfo()
    {
        return this.Database.DeliveryOptions;
    }

    /// <summary>Gets the delivery options of each line of a cart.</summary>
    public Collection<LineDeliveryOption> GetDeliveryPreferences(string cartId)
    {
        var preferences = new Collection<LineDeliveryOption>();
        // LoadCart gets a null customer id here, so it skips the owner check and throws only when
        // no cart has this id; every line then gets the same full option list, with no address
        // filtering.
        foreach (TransactionItem item in this.LoadCart(cartId, null).Items)
        {
            var preference = new LineDeliveryOption { LineId = item.LineId };
            foreach (DeliveryOption option in this.Database.DeliveryOptions)
            {
                preference.DeliveryOptions.Add(option);
            }

            preferences.Add(preference);
        }

        return preferences;
    }

    /// <summary>Gets the delivery options that ship to an address.</summary>
    public Collection<DeliveryOption> GetOrderDeliveryOptionsForShipping(string cartId, string customerId, Address shipToAddress)
    {
        // The loaded cart is not used; the call makes an unknown cart, or one owned by another
        // customer, throw before any filtering.
        this.LoadCart(cartId, customerId);
        // An option qualifies when its CountryRegionIds holds the address's id exactly, with
        // case-sensitive string equality; an option listing "US" and "CA" matches an address with
        // "CA" but not "ca".
        return new Collection<DeliveryOption>(this.Database.DeliveryOptions.Where(o => o.CountryRegionIds.Contains(shipToAddress.CountryRegionId)).ToList());
    }

    /// <summary>Gets the delivery options that ship to the address of each line.</summary>
    public Collection<LineDeliveryOption> GetLineDeliveryOptionsForShipping(string cartId, string customerId, IEnumerable<SelectedLineShippingInfo> selectedLineShippingInfo)
    {
        var lineOptions = new Collection<LineDeliveryOption>();
        foreach (SelectedLineShippingInfo info in selectedLineShippingInfo)
        {
            var lineOption = new LineDeliveryOption { LineId = info.LineId };
            // Each line repeats the cart load and ownership check; info.LineId is copied as given
            // and is not matched against the cart's lines.
            foreach (DeliveryOption option in this.GetOrderDeliveryOptionsForShipping(cartId, customerId, info.ShipToAddress))
            {
                lineOption.DeliveryOptions.Add(option);
            }

            lineOptions.Add(lineOption);
        }

        return lineOptions;
    }

    /// <summary>Sets the delivery option of a cart.</summary>
    public ShoppingCart SetOrderDeliveryOption(string cartId, string customerId, SelectedDeliveryOption selectedDeliveryOption, IProductValidator productValidator, ISearchEngine searchEngine, ShoppingCartDataLevel dataLevel)
    {
        ShoppingCart cart = this.LoadCart(cartId, customerId);
        // The chosen mode must both exist and ship to the address's country, so a valid id paired
        // with an address in an unlisted country throws.
        DeliveryOption option = this.GetOrderDeliveryOptionsForShipping(cartId, customerId, selectedDeliveryOption.CustomAddress).FirstOrDefault(o => o.Id == selectedDeliveryOption.DeliveryModeId);
        if (option == null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Delivery mode {0} does not ship to {1}.", selectedDeliveryOption.DeliveryModeId, selectedDeliveryOption.CustomAddress.CountryRegionId));
        }

        cart.DeliveryModeId = option.Id;
        cart.ShippingAddress = selectedDeliveryOption.CustomAddress;
        cart.DeliveryModeChargeAmount = option.ShippingChargeAmount;
        // PrepareCart recomputes TotalAmount, so the new cart-level charge is counted in the
        // returned total.
        return this.PrepareCart(cart, dataLevel, productValidator, searchEngine);
    }

    /// <summary>Sets the delivery option of cart lines.</summary>
    public ShoppingCart SetLineDeliveryOptions(string cartId, string customerId, IEnumerable<SelectedLineDeliveryOption> selectedLineDeliveryOptions, IProductValidator productValidator, ISearchEngine searchEngine, ShoppingCartDataLevel dataLevel)
    {
        ShoppingCart cart = this.LoadCart(cartId, customerId);
        foreach (SelectedLineDeliveryOption selection in selectedLineDeliveryOptions)
        {
            // Selections are checked one by one; if a later one throws, lines changed earlier in
            // the loop keep their new values on the cart object.
            DeliveryOption option = this.GetOrderDeliveryOptionsForShipping(cartId, customerId, selection.CustomAddress).FirstOrDefault(o => o.Id == selection.DeliveryModeId);
            if (option == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Delivery mode {0} does not ship to {1}.", selection.DeliveryModeId, selection.CustomAddress.CountryRegionId));
            }

            // First throws when no cart line has the selected line id.
            TransactionItem item = cart.Items.First(i => i.LineId == selection.LineId);
            item.DeliveryModeId = option.Id;
            item.ShippingAddress = selection.CustomAddress;
            // GetTotalAmount adds line charges to the cart-level charge: a cart charge of 5 and
            // two lines charged 3 each add 11 to the item prices.
            item.DeliveryModeChargeAmount = option.ShippingChargeAmount;
        }

        return this.PrepareCart(cart, dataLevel, productValidator, searchEngine);
    }

    /// <summary>Gets the payment card types of the channel.</summary>
    public Collection<string> GetPaymentCardTypes()
    {
        return this.Database.CardTypes;
    }

    /// <summary>Gets a gift card.</summary>
    public GiftCardInformation GetGiftCardInformation(string giftCardId)
    {
        GiftCardInformation giftCard = this.Database.GiftCards.FirstOrDefault(g => g.Id == giftCardId);
        if (giftCard == null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Gift card {0} was not found.", giftCardId));
        }

        return giftCard;
    }

    /// <summary>Creates a pending sales order from a cart paid by the tender lines, returning its transaction id.</summary>
    public string CreateOrder(string cartId, string customerId, IEnumerable<TenderDataLine> tenderDataLines, string emailAddress, string userName)
    {
        // No gift card balance is debited until every tender type, the total and every gift card
        // balance has passed its check.
        ShoppingCart cart = this.LoadCart(cartId, customerId);
        TenderDataLine refused = tenderDataLines.FirstOrDefault(t => !this.Database.TenderTypes.Contains(t.TenderType));
        if (refused != null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Tender type {0} is not taken.", refused.TenderType));
        }

        // Items of 2 at 10 with a line charge of 3 and a cart charge of 5 total 28, and the tender
        // lines must sum to exactly 28.
        decimal totalAmount = this.GetTotalAmount(cart);
        decimal tenderAmount = tenderDataLines.Sum(t => t.Amount);
        if (tenderAmount != totalAmount)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Tender amount {0} differs from the cart total {1}.", tenderAmount, totalAmount));
        }

        // Grouping by card id checks a card's lines together: lines of 30 and 25 on a card holding
        // 50 fail, though each would fit alone.
        var giftCardLines = tenderDataLines.Where(t => t.TenderType == TenderType.GiftCard).GroupBy(t => t.GiftCardId).ToList();
        foreach (IGrouping<string, TenderDataLine> lines in giftCardLines)
        {
            GiftCardInformation giftCard = this.GetGiftCardInformation(lines.Key);
            decimal amount = lines.Sum(t => t.Amount);
            if (giftCard.Balance < amount)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Gift card {0} holds less than {1}.", giftCard.Id, amount));
            }
        }

        // Each group's sum is subtracted from the card's balance, which the loop above has already
        // checked.
        giftCardLines.ForEach(lines => this.GetGiftCardInformation(lines.Key).Balance -= lines.Sum(t => t.Amount));

        // The transaction id comes from the same NextNumber counter that numbers customers,
        // addresses and loyalty cards.
        var order = new SalesOrder { TransactionId = this.Database.NextNumber().ToString(CultureInfo.InvariantCulture), CustomerId = customerId, Email = emailAddress, TotalAmount = totalAmount };
        foreach (TransactionItem item in cart.Items)
        {
            order.Items.Add(item);
        }

        // The cart itself is left in the database unchanged after the order is added.
        this.Database.SalesOrders.Add(order);
        return order.TransactionId;
    }
}
