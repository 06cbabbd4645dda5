namespace StorefrontExample;

using System.Collections.Generic;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>The storefront's session and sign-in, kept in memory.</summary>
public class StorefrontSession : ServiceUtilityBase
{
    /// <summary>Gets or sets the session type.</summary>
    public SessionType SessionType { get; set; }

    /// <summary>Gets or sets the user email.</summary>
    public string UserEmail { get; set; }

    /// <summary>Gets or sets the user name.</summary>
    public string UserName { get; set; }

    /// <summary>Gets or sets the user identifier.</summary>
    public string UserIdentifier { get; set; }

    /// <summary>Gets or sets the account number of the associated customer.</summary>
    public string CustomerId { get; set; }

    /// <summary>Gets the cart ids by cart type.</summary>
    public Dictionary<CartType, string> CartIds { get; } = new();

    public override SessionType GetSessionType() => this.SessionType;
    public override string GetUserEmail() => this.UserEmail;
    public override string GetUserName() => this.UserName;
    public override string GetUserIdentifier() => this.UserIdentifier;
    public override string GetCurrentCustomerId() => this.CustomerId;
    public override void AddCustomClaims(string customerId) => this.CustomerId = customerId;
    public override string GetCartIdFromPersistenceStorage(SessionType sessionType, CartType cartType) => this.CartIds.GetValueOrDefault(cartType);
    public override void ClearCheckoutCartIdInPersistenceStorage() => this.CartIds.Remove(CartType.Checkout);
}
