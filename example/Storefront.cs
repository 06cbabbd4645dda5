namespace StorefrontExample;

using System;
using System.Collections.Generic;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Storefront;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>The storefront web site: its configuration, search index, product validator and session.</summary>
public class Storefront : IConfiguration, ISearchEngine, IProductValidator
{
    public string OperatingUnitNumber { get; set; }

    /// <summary>Gets the search index: the product details by listing id.</summary>
    public Dictionary<long, string> Products { get; } = new();

    /// <summary>Gets the session of the signed-in user.</summary>
    public StorefrontSession Session { get; } = new();

    public string GetProductDetails(long listingId) => this.Products.GetValueOrDefault(listingId);

    public void ValidateProductDetails(string productDetails)
    {
        if (string.IsNullOrEmpty(productDetails))
        {
            throw new InvalidOperationException("The product is not in the search index.");
        }
    }

    /// <summary>Runs a service call, turning an exception into a response error.</summary>
    public void Execute(ServiceResponse response, Action action)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            response.AddError("ServiceError", "{0}", ex.Message);
        }
    }

    /// <summary>Runs a service call for the signed-in customer, or adds a NotAuthorized error when there is none.</summary>
    public void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action)
    {
        string customerId = this.Session.GetCurrentCustomerId();
        if (string.IsNullOrEmpty(customerId))
        {
            response.AddError("NotAuthorized", "No customer is signed in.");
        }
        else
        {
            this.Execute(response, () => action(customerId));
        }
    }
}
