namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds a sales order.</summary>
public class SalesOrderResponse : ServiceResponse
{
    /// <summary>Gets or sets the sales order.</summary>
    public SalesOrder SalesOrder { get; set; }
}
