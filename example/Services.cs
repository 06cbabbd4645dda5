/*
 * Adapts six SDK service bases to the in-memory storefront: each class takes one Storefront and
 * answers the base's hooks with it, giving the storefront as search engine, product validator and
 * configuration and its session as service utility. The properties are expression-bodied, so each
 * read goes back to the same storefront, and every service built on it sees the same session and
 * operating unit. All three execution hooks end in Storefront.Execute, which catches any exception
 * from a call and records it as an error on the response instead of throwing.
 */
namespace StorefrontExample;

using System;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Storefront;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>The storefront's channel service, handing every call on to the storefront.</summary>
public class ChannelService(Storefront storefront) : ChannelServiceBase
{
    protected override ISearchEngine SearchEngine => storefront;
    protected override IProductValidator ProductValidator => storefront;
    /// <summary>
    /// The session answers the user and cart queries: cart ids come from its CartIds map, and
    /// AddCustomClaims overwrites its CustomerId.
    /// </summary>
    protected override ServiceUtilityBase ServiceUtility => storefront.Session;
    protected override IConfiguration Configuration => storefront;
    /// <summary>
    /// A controller exception, such as a missing cart or a listing without a price, comes back as a
    /// ServiceError carrying the exception message.
    /// </summary>
    protected override void Execute(ServiceResponse response, Action action) => storefront.Execute(response, action);
    /// <summary>
    /// No extra check runs here, so requests on this path are handled exactly as in Execute.
    /// </summary>
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action) => storefront.Execute(response, action);
    /// <summary>
    /// The storefront reads the session's CustomerId; when it is null or empty the action never
    /// runs and the response gets a NotAuthorized error, otherwise the action receives that id and
    /// runs inside Execute, so its exceptions also become response errors.
    /// </summary>
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action) => storefront.ExecuteForAuthorizedUser(response, action);
}

/// <summary>The storefront's checkout service, handing every call on to the storefront.</summary>
public class CheckoutService(Storefront storefront) : CheckoutServiceBase
{
    /// <summary>
    /// Same wiring as ChannelService; the six classes repeat these seven overrides, so a change to
    /// one hook has to be made in each class to keep the services alike.
    /// </summary>
    protected override ISearchEngine SearchEngine => storefront;
    protected override IProductValidator ProductValidator => storefront;
    protected override ServiceUtilityBase ServiceUtility => storefront.Session;
    protected override IConfiguration Configuration => storefront;
    protected override void Execute(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action) => storefront.ExecuteForAuthorizedUser(response, action);
}

/// <summary>The storefront's customer service, handing every call on to the storefront.</summary>
public class CustomerService(Storefront storefront) : CustomerServiceBase
{
    protected override ISearchEngine SearchEngine => storefront;
    protected override IProductValidator ProductValidator => storefront;
    protected override ServiceUtilityBase ServiceUtility => storefront.Session;
    protected override IConfiguration Configuration => storefront;
    protected override void Execute(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action) => storefront.ExecuteForAuthorizedUser(response, action);
}

/// <summary>The storefront's loyalty service, handing every call on to the storefront.</summary>
public class LoyaltyService(Storefront storefront) : LoyaltyServiceBase
{
    protected override ISearchEngine SearchEngine => storefront;
    protected override IProductValidator ProductValidator => storefront;
    protected override ServiceUtilityBase ServiceUtility => storefront.Session;
    protected override IConfiguration Configuration => storefront;
    protected override void Execute(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action) => storefront.ExecuteForAuthorizedUser(response, action);
}

/// <summary>The storefront's order service, handing every call on to the storefront.</summary>
public class OrderService(Storefront storefront) : OrderServiceBase
{
    protected override ISearchEngine SearchEngine => storefront;
    protected override IProductValidator ProductValidator => storefront;
    protected override ServiceUtilityBase ServiceUtility => storefront.Session;
    protected override IConfiguration Configuration => storefront;
    protected override void Execute(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action) => storefront.ExecuteForAuthorizedUser(response, action);
}

/// <summary>The storefront's pricing service, handing every call on to the storefront.</summary>
public class PricingService(Storefront storefront) : PricingServiceBase
{
    protected override ISearchEngine SearchEngine => storefront;
    protected override IProductValidator ProductValidator => storefront;
    protected override ServiceUtilityBase ServiceUtility => storefront.Session;
    protected override IConfiguration Configuration => storefront;
    protected override void Execute(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action) => storefront.Execute(response, action);
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action) => storefront.ExecuteForAuthorizedUser(response, action);
}
