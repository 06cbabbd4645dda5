namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Microsoft.Dynamics.Retail.Diagnostics;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

    /// <summary>
    /// Global API layer for the dotcom site.
    /// </summary>
    [ComVisible(false)]
    public abstract class CheckoutServiceBase : ServiceBase<CheckoutController>, ICheckoutService
    {
        /// <summary>
        /// Gets the list of delivery preferences and delivery modes associated with each.
        /// </summary>
        /// <returns>Collection of delivery preferences.</returns>
        public virtual DeliveryOptionsResponse GetDeliveryOptionsInfo()
        {
            var deliveryOptionsResponse = new DeliveryOptionsResponse();
            this.ExecuteAfterRequestValidation(
                deliveryOptionsResponse,
                () =>
                {
                    deliveryOptionsResponse.SetDeliveryOptions(this.Controller.GetDeliveryOptionsInfo());
                });

            return deliveryOptionsResponse;
        }

        /// <summary>
        /// Gets the delivery preferences associated with cart lines.
        /// </summary>
        /// <returns>Collection of cart delivery preference objects.</returns>
        public virtual DeliveryPreferenceResponse GetDeliveryPreferences()
        {
            var deliveryPreferenceResponse = new DeliveryPreferenceResponse();
            this.ExecuteAfterRequestValidation(
                deliveryPreferenceResponse,
                () =>
                {
                    // Delivery preferences are read from the checkout cart, not the regular
                    // shopping cart.
                    var cartId = this.ServiceUtility.GetCheckoutCartId();
                    deliveryPreferenceResponse.CartDeliveryPreferences = this.Controller.GetDeliveryPreferences(cartId);
                });

            return deliveryPreferenceResponse;
        }

        /// <summary>
        /// Gets the list of valid delivery modes for an order based on the specified shipping address, shopping cart and payment methods.
        /// </summary>
        /// <param name="shipToAddress">Ship to address for obtaining order level delivery modes with shipping charge.</param>
        /// <returns>Collection of delivery modes.</returns>
        public virtual DeliveryOptionsResponse GetOrderDeliveryOptionsForShipping(Address shipToAddress)
        {
            var response = new DeliveryOptionsResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // Both ids come from the current session, not from the caller. Only
                    // shipToAddress is supplied from outside.
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    string cartId = this.ServiceUtility.GetCheckoutCartId();
                    Collection<DeliveryOption> deliveryOptions = this.Controller.GetOrderDeliveryOptionsForShipping(cartId, customerId, shipToAddress);
                    response.SetDeliveryOptions(deliveryOptions);
                });

            return response;
        }

        /// <summary>
        /// Gets the list of valid delivery modes for shipping for each shipping group in the cart.
        /// </summary>
        /// <param name="selectedLineShippingInfo">Selected line shipping information.</param>
        /// <returns>Collection of delivery modes grouped together with their shipping group ID.</returns>
        public virtual DeliveryOptionsResponse GetLineDeliveryOptionsForShipping(IEnumerable<SelectedLineShippingInfo> selectedLineShippingInfo)
        {
            var response = new DeliveryOptionsResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    string cartId = this.ServiceUtility.GetCheckoutCartId();
                    // Options come back per shipping group and are stored with
                    // SetLineDeliveryOptions, not SetDeliveryOptions.
                    Collection<LineDeliveryOption> deliveryOptions = this.Controller.GetLineDeliveryOptionsForShipping(cartId, customerId, selectedLineShippingInfo);
                    response.SetLineDeliveryOptions(deliveryOptions);
                });

            return response;
        }

        /// <summary>
        /// Sets the selected order delivery option to cart.
        /// </summary>
        /// <param name="selectedDeliveryOption">The selected delivery option.</param>
        /// <param name="dataLevel">The ShoppingCart entity data level.</param>
        /// <returns>Shopping cart with delivery option set.</returns>
        public virtual ShoppingCartResponse SetOrderDeliveryOption(SelectedDeliveryOption selectedDeliveryOption, ShoppingCartDataLevel dataLevel)
        {
            var response = new ShoppingCartResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    string cartId = this.ServiceUtility.GetCheckoutCartId();
                    // The cart changed is always the session's checkout cart. The result is
                    // returned at the requested data level.
                    response.ShoppingCart = this.Controller.SetOrderDeliveryOption(cartId, customerId, selectedDeliveryOption, this.ProductValidator, this.SearchEngine, dataLevel);
                });
            return response;
        }

        /// <summary>
        /// Sets the selected line delivery options to cart.
        /// </summary>
        /// <param name="selectedLineDeliveryOptions">The collection of selected line delivery option.</param>
        /// <param name="dataLevel">The ShoppingCart entity data level.</param>
        /// <returns>Shopping cart with delivery option set.</returns>
        public virtual ShoppingCartResponse SetLineDeliveryOptions(IEnumerable<SelectedLineDeliveryOption> selectedLineDeliveryOptions, ShoppingCartDataLevel dataLevel)
        {
            var response = new ShoppingCartResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    string cartId = this.ServiceUtility.GetCheckoutCartId();
                    response.ShoppingCart = this.Controller.SetLineDeliveryOptions(cartId, customerId, selectedLineDeliveryOptions, this.ProductValidator, this.SearchEngine, dataLevel);
                });

            return response;
        }

        /// <summary>
        /// Create sales order from the current query string.
        /// </summary>
        /// <param name="tenderDataLine">Tender lines - tender lines must be authorized if authorization is needed.</param>
        /// <param name="emailAddress">Email to send order confirmation.</param>
        /// <returns>Sales order number created.</returns>
        public virtual CreateSalesOrderResponse CreateOrder(IEnumerable<TenderDataLine> tenderDataLine, string emailAddress)
        {
            var response = new CreateSalesOrderResponse();

            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // Get the shopping cart data with latest changes about the item.
                    string checkoutCartId = this.ServiceUtility.GetCheckoutCartId();
                    string customerId = this.ServiceUtility.GetCurrentCustomerId();
                    string userName = this.ServiceUtility.GetUserName();

                    // The cart is read at Minimal level only to collect its line ids. It is read
                    // before the order is created, so the ids are the lines of the cart being
                    // ordered.
                    ShoppingCart shoppingCart = this.Controller.GetShoppingCart(checkoutCartId, customerId, ShoppingCartDataLevel.Minimal, this.ProductValidator, this.SearchEngine);
                    // Select is deferred, but it runs over the in-memory Items of the cart read
                    // above. The ToList call below materialises it once.
                    IEnumerable<string> checkoutCartItemIds = shoppingCart.Items.Select(i => i.LineId);

                    // If order creation throws, neither cleanup step below runs, so the carts and
                    // the stored checkout cart id stay as they were.
                    response.OrderNumber = this.Controller.CreateOrder(checkoutCartId, customerId, tenderDataLine, emailAddress, userName);

                    // Remove items from shopping cart after successful order creation.
                    try
                    {
                        // Lines are removed from the regular shopping cart, found by its own id,
                        // using line ids taken from the checkout cart.
                        string shoppingCartId = this.ServiceUtility.GetShoppingCartId();
                        this.Controller.RemoveItems(shoppingCartId, customerId, checkoutCartItemIds.ToList(), ShoppingCartDataLevel.Minimal, this.ProductValidator, this.SearchEngine);
                    }
                    catch (Exception ex)
                    {
                        // From here on the order exists. Failures are logged and added to the
                        // response as errors rather than thrown, so OrderNumber stays set.
                        NetTracer.Error(ex, "Failed to remove items from shopping cart after order creation.");

                        // We do not choose to throw in this step. In normal cases, user should not see the un-removed items in the shopping cart.
                        // Either empty shopping cart or some other items left in the shopping cart. (No strong dependency on this part of feature)
                        response.AddError("NeedToDetermineErrorCode", "Failed to remove items from shopping cart.", ex);
                    }

                    // This runs even when item removal failed, because the two cleanup steps do
                    // not depend on each other.
                    try
                    {
                        // The stored checkout cart id is cleared last, so a failure in item
                        // removal still ends the checkout.
                        this.ServiceUtility.ClearCheckoutCartIdInPersistenceStorage();
                    }
                    catch (Exception ex)
                    {
                        NetTracer.Error(ex, "Failed to delete cookies after the end of order creation.");

                        // We do not choose to throw in this step. In normal cases, user should not see this cookie related problem.
                        response.AddError("NeedToDetermineErrorCode", "Failed to delete cookies after the end of order creation.", ex);
                    }
                });

            return response;
        }

        /// <summary>
        /// Gets the payment card types.
        /// </summary>
        /// <returns>Collection of card types.</returns>
        public virtual PaymentCardTypesResponse GetPaymentCardTypes()
        {
            var response = new PaymentCardTypesResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    response.SetCardTypes(this.Controller.GetPaymentCardTypes());
                });
            return response;
        }

        /// <summary>
        /// Gets the gift card based on gift card id.
        /// </summary>
        /// <param name="giftCardId">gift card id.</param>
        /// <returns>The gift card entity with gift card id information.</returns>
        public virtual GiftCardResponse GetGiftCardInformation(string giftCardId)
        {
            var response = new GiftCardResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    response.GiftCardInformation = this.Controller.GetGiftCardInformation(giftCardId);
                });
            return response;
        }

        /// <summary>
        /// Indicates whether the current session user is anonymous or authenticated.
        /// </summary>
        /// <returns>A flag containing the session type information.</returns>
        public virtual BooleanResponse IsAuthenticatedSession()
        {
            var response = new BooleanResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // Any session type other than Authenticated yields false.
                    response.IsTrue = this.ServiceUtility.GetSessionType().Equals(SessionType.Authenticated);
                });

            return response;
        }

        /// <summary>
        /// Gets user email from user token.
        /// </summary>
        /// <returns>User email.</returns>
        public virtual StringResponse GetUserEmail()
        {
            var response = new StringResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    response.Value = this.ServiceUtility.GetUserEmail();
                });

            return response;
        }
    }
}
