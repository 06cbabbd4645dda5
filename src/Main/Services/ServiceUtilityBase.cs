namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>The storefront's session and sign-in, as the services see them.</summary>
public abstract class ServiceUtilityBase
{
    /// <summary>Gets the type of the current session.</summary>
    public abstract SessionType GetSessionType();

    /// <summary>Gets the email of the signed-in user.</summary>
    public abstract string GetUserEmail();

    /// <summary>Gets the name of the signed-in user.</summary>
    public abstract string GetUserName();

    /// <summary>Gets the identifier of the signed-in user.</summary>
    public abstract string GetUserIdentifier();

    /// <summary>Gets the account number of the session's customer, or null when none is associated.</summary>
    public abstract string GetCurrentCustomerId();

    /// <summary>Claims the customer account number for the signed-in user.</summary>
    public abstract void AddCustomClaims(string customerId);

    /// <summary>Gets the stored id of a cart.</summary>
    public abstract string GetCartIdFromPersistenceStorage(SessionType sessionType, CartType cartType);

    /// <summary>Clears the stored id of the checkout cart.</summary>
    public abstract void ClearCheckoutCartIdInPersistenceStorage();

    /// <summary>Gets the cart type of the session.</summary>
    public virtual CartType GetCurrentCartType(bool isCheckoutSession)
    {
        return isCheckoutSession ? CartType.Checkout : CartType.Shopping;
    }

    /// <summary>Gets the id of the checkout cart.</summary>
    public virtual string GetCheckoutCartId()
    {
        return this.GetCartIdFromPersistenceStorage(this.GetSessionType(), CartType.Checkout);
    }

    /// <summary>Gets the id of the shopping cart.</summary>
    public virtual string GetShoppingCartId()
    {
        return this.GetCartIdFromPersistenceStorage(this.GetSessionType(), CartType.Shopping);
    }

    /// <summary>Gets a value indicating whether a customer is associated with the session.</summary>
    public virtual bool IsAssociated()
    {
        return !string.IsNullOrEmpty(this.GetCurrentCustomerId());
    }
}
