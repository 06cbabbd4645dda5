namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

    /// <summary>The storefront's session and sign-in, as the services see them.</summary>
    public abstract class ServiceUtilityBase
    {
        /// <summary>Gets the type of the current session.</summary>
        /// <returns>The session type.</returns>
        public abstract SessionType GetSessionType();

        /// <summary>Gets the email of the signed-in user.</summary>
        /// <returns>The user email.</returns>
        public abstract string GetUserEmail();

        /// <summary>Gets the name of the signed-in user.</summary>
        /// <returns>The user name.</returns>
        public abstract string GetUserName();

        /// <summary>Gets the identifier of the signed-in user.</summary>
        /// <returns>The user identifier.</returns>
        public abstract string GetUserIdentifier();

        /// <summary>Gets the account number of the customer of the session.</summary>
        /// <returns>The customer account number, or null when none is associated.</returns>
        public abstract string GetCurrentCustomerId();

        /// <summary>Claims the customer account number for the signed-in user.</summary>
        /// <param name="customerId">The customer account number.</param>
        public abstract void AddCustomClaims(string customerId);

        /// <summary>Gets the stored id of a cart.</summary>
        /// <param name="sessionType">The session type.</param>
        /// <param name="cartType">The cart type.</param>
        /// <returns>The cart id.</returns>
        public abstract string GetCartIdFromPersistenceStorage(SessionType sessionType, CartType cartType);

        /// <summary>Clears the stored id of the checkout cart.</summary>
        public abstract void ClearCheckoutCartIdInPersistenceStorage();

        /// <summary>Gets the cart type of the session.</summary>
        /// <param name="isCheckoutSession">Whether the session is a checkout session.</param>
        /// <returns>The cart type.</returns>
        public virtual CartType GetCurrentCartType(bool isCheckoutSession)
        {
            return isCheckoutSession ? CartType.Checkout : CartType.Shopping;
        }

        /// <summary>Gets the id of the checkout cart.</summary>
        /// <returns>The cart id.</returns>
        public virtual string GetCheckoutCartId()
        {
            return this.GetCartIdFromPersistenceStorage(this.GetSessionType(), CartType.Checkout);
        }

        /// <summary>Gets the id of the shopping cart.</summary>
        /// <returns>The cart id.</returns>
        public virtual string GetShoppingCartId()
        {
            return this.GetCartIdFromPersistenceStorage(this.GetSessionType(), CartType.Shopping);
        }

        /// <summary>Gets a value indicating whether a customer is associated with the session.</summary>
        /// <returns>True when a customer is associated.</returns>
        public virtual bool IsAssociated()
        {
            return !string.IsNullOrEmpty(this.GetCurrentCustomerId());
        }
    }
}
