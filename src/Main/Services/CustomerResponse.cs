namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds a customer.</summary>
public class CustomerResponse : ServiceResponse
{
    /// <summary>Gets or sets the customer.</summary>
    public Customer Customer { get; set; }
}
