namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System.Collections.ObjectModel;
    using System.Runtime.InteropServices;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

    /// <summary>
    /// Global API layer for the dotcom site related to Loyalty operations.
    /// </summary>
    [ComVisible(false)]
    public abstract class LoyaltyServiceBase : ServiceBase<Core.Controllers.LoyaltyController>, ILoyaltyService
    {
        /// <summary>
        /// Generates a loyalty card number for the current customer.
        /// </summary>
        /// <param name="isCheckoutSession">Flag indicating whether the current session is checkout session or not.</param>
        /// <param name="dataLevel">Shopping cart data level.</param>
        /// <returns>The shopping cart.</returns>
        public virtual ShoppingCartResponse GenerateLoyaltyCardId(bool isCheckoutSession, ShoppingCartDataLevel dataLevel)
        {
            var response = new ShoppingCartResponse();
            // Cart type and session type are resolved before the validation wrapper runs.
            // isCheckoutSession decides which stored cart is used.
            Core.Models.CartType cartType = this.ServiceUtility.GetCurrentCartType(isCheckoutSession);
            var sessionType = this.ServiceUtility.GetSessionType();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // The cart id is read from persistence storage for this session type and cart
                    // type, so the cart is never named by the caller.
                    var cartId = this.ServiceUtility.GetCartIdFromPersistenceStorage(sessionType, cartType);
                    var customerId = this.ServiceUtility.GetCurrentCustomerId();
                    // Each method builds and configures its own LoyaltyController instead of using
                    // the cached Controller, so no controller instance is shared between calls.
                    var controller = new Core.Controllers.LoyaltyController();
                    controller.SetConfiguration(this.Configuration);
                    response.ShoppingCart = controller.GenerateLoyaltyCardId(cartId, customerId, dataLevel, this.ProductValidator, this.SearchEngine);
                });
            return response;
        }

        /// <summary>
        /// Gets the loyalty card details associated to the current user.
        /// </summary>
        /// <returns>A collection of loyalty cards associated to the current user.</returns>
        public virtual LoyaltyCardsResponse GetLoyaltyCards()
        {
            var response = new LoyaltyCardsResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    var controller = new Core.Controllers.LoyaltyController();
                    controller.SetConfiguration(this.Configuration);
                    // Cards are looked up for the session's customer only.
                    response.LoyaltyCards = controller.GetLoyaltyCards(customerId);
                });
            return response;
        }

        /// <summary>
        /// Gets the loyalty card status of the specified loyalty card id.
        /// </summary>
        /// <param name="loyaltyCardNumber">Loyalty Card Number.</param>
        /// <returns>LoyaltyCard entity.</returns>
        public virtual LoyaltyCardResponse GetLoyaltyCardStatus(string loyaltyCardNumber)
        {
            var response = new LoyaltyCardResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    var controller = new Core.Controllers.LoyaltyController();
                    controller.SetConfiguration(this.Configuration);
                    // Only the card number is passed. The session customer is not part of this
                    // lookup.
                    response.LoyaltyCard = controller.GetLoyaltyCardStatus(loyaltyCardNumber);
                });
            return response;
        }

        /// <summary>
        /// Gets all loyalty cards status of the associated customer.
        /// </summary>
        /// <returns>Collection of loyalty cards.</returns>
        public virtual LoyaltyCardsResponse GetAllLoyaltyCardsStatus()
        {
            var response = new LoyaltyCardsResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    var controller = new Core.Controllers.LoyaltyController();
                    controller.SetConfiguration(this.Configuration);
                    response.LoyaltyCards = controller.GetAllLoyaltyCardsStatus(customerId);
                });
            return response;
        }

        /// <summary>
        /// Gets the loyalty card transactions of the specified loyalty card id.
        /// </summary>
        /// <param name="loyaltyCardNumber">Loyalty Card Number.</param>
        /// <param name="rewardPointId">Reward point identifier.</param>
        /// <param name="topRows">Number of top rows to retrieve.</param>
        /// <returns>LoyaltyTransaction entities.</returns>
        public virtual LoyaltyCardTransactionsResponse GetLoyaltyCardTransactions(
            string loyaltyCardNumber,
            string rewardPointId,
            int topRows)
        {
            var response = new LoyaltyCardTransactionsResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    var controller = new Core.Controllers.LoyaltyController();
                    controller.SetConfiguration(this.Configuration);
                    // topRows and rewardPointId are passed through without checks here.
                    response.LoyaltyCardTransactions = controller.GetLoyaltyCardTransactions(loyaltyCardNumber, rewardPointId, topRows);
                });
            return response;
        }

        /// <summary>
        /// Update the loyalty card number for the current customer.
        /// Note that the card number should be set as null to remove the existing card from cart.
        /// </summary>
        /// <param name="isCheckoutSession">Flag indicating whether the current session is checkout session or not.</param>
        /// <param name="loyaltyCardId">Loyalty card number that needs to be set. Empty card number removes the existing card number from cart.</param>
        /// <param name="dataLevel">Shopping cart data level.</param>
        /// <returns>An instance of <see cref="ShoppingCart"/>.</returns>
        public virtual ShoppingCartResponse UpdateLoyaltyCardId(
            bool isCheckoutSession,
            string loyaltyCardId,
            Core.Models.ShoppingCartDataLevel dataLevel)
        {
            var response = new ShoppingCartResponse();
            Core.Models.CartType cartType = this.ServiceUtility.GetCurrentCartType(isCheckoutSession);
            // The session type is read once, outside the action, and captured by the lambda below.
            var sessionType = this.ServiceUtility.GetSessionType();

            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // This is the same cart lookup as in GenerateLoyaltyCardId. loyaltyCardId is
                    // passed on as given, including null or empty.
                    var cartId = this.ServiceUtility.GetCartIdFromPersistenceStorage(sessionType, cartType);
                    var customerId = this.ServiceUtility.GetCurrentCustomerId();
                    var controller = new Core.Controllers.LoyaltyController();
                    controller.SetConfiguration(this.Configuration);
                    response.ShoppingCart = controller.UpdateLoyaltyCardId(cartId, loyaltyCardId, customerId, dataLevel, this.ProductValidator, this.SearchEngine);
                });

            return response;
        }
    }
}
