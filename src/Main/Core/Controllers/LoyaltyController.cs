namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Loyalty cards, their points and the cards of carts.</summary>
public class LoyaltyController : ShoppingCartController
{
    /// <summary>Issues a new loyalty card to the customer and sets it on a cart.</summary>
    public ShoppingCart GenerateLoyaltyCardId(string cartId, string customerId, ShoppingCartDataLevel dataLevel, IProductValidator productValidator, ISearchEngine searchEngine)
    {
        ShoppingCart cart = this.LoadCart(cartId, customerId);
        var card = new LoyaltyCard { CardNumber = this.Database.NextNumber().ToString(CultureInfo.InvariantCulture), CustomerId = customerId };
        // The card is stored before the cart is prepared, so it stays issued even if PrepareCart
        // throws.
        this.Database.LoyaltyCards.Add(card);
        cart.LoyaltyCardId = card.CardNumber;
        return this.PrepareCart(cart, dataLevel, productValidator, searchEngine);
    }

    /// <summary>Gets the loyalty cards of a customer.</summary>
    public Collection<LoyaltyCard> GetLoyaltyCards(string customerId)
    {
        return new Collection<LoyaltyCard>(this.Database.LoyaltyCards.Where(c => c.CustomerId == customerId).ToList());
    }

    /// <summary>Gets a loyalty card with its points.</summary>
    public LoyaltyCard GetLoyaltyCardStatus(string loyaltyCardNumber)
    {
        LoyaltyCard card = this.Database.LoyaltyCards.FirstOrDefault(c => c.CardNumber == loyaltyCardNumber);
        if (card == null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Loyalty card {0} was not found.", loyaltyCardNumber));
        }

        // Points are recomputed from the transactions on every call and written onto the stored
        // card. A card with no transactions gets 0.
        card.Points = this.Database.LoyaltyCardTransactions.Where(t => t.CardNumber == loyaltyCardNumber).Sum(t => t.Points);
        return card;
    }

    /// <summary>Gets the loyalty cards of a customer with their points.</summary>
    public Collection<LoyaltyCard> GetAllLoyaltyCardsStatus(string customerId)
    {
        // Each card goes through the status lookup, so its points are refreshed on the stored
        // object too.
        return new Collection<LoyaltyCard>(this.GetLoyaltyCards(customerId).Select(c => this.GetLoyaltyCardStatus(c.CardNumber)).ToList());
    }

    /// <summary>Gets the newest transactions of a loyalty card for a reward point.</summary>
    public Collection<LoyaltyCardTransaction> GetLoyaltyCardTransactions(string loyaltyCardNumber, string rewardPointId, int topRows)
    {
        // Newest first; entries with the same date keep their stored order. A topRows of 0 or less
        // gives an empty collection.
        return new Collection<LoyaltyCardTransaction>(this.Database.LoyaltyCardTransactions
            .Where(t => t.CardNumber == loyaltyCardNumber && t.RewardPointId == rewardPointId)
            .OrderByDescending(t => t.TransactionDate)
            .Take(topRows)
            .ToList());
    }

    /// <summary>Sets the loyalty card of a cart, or clears it when the number is empty.</summary>
    public ShoppingCart UpdateLoyaltyCardId(string cartId, string loyaltyCardId, string customerId, ShoppingCartDataLevel dataLevel, IProductValidator productValidator, ISearchEngine searchEngine)
    {
        ShoppingCart cart = this.LoadCart(cartId, customerId);
        // A null or empty number clears the card. Any other number must name an existing card of
        // this customer, or the call throws and the cart keeps its card.
        cart.LoyaltyCardId = string.IsNullOrEmpty(loyaltyCardId) ? null
            : this.GetLoyaltyCardStatus(loyaltyCardId).CustomerId == customerId ? loyaltyCardId : throw new InvalidOperationException("The loyalty card is not the customer's.");
        return this.PrepareCart(cart, dataLevel, productValidator, searchEngine);
    }
}
