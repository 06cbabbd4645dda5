namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds sales orders.</summary>
public class SalesOrderCollectionResponse : ServiceResponse
{
    /// <summary>Gets or sets the sales orders.</summary>
    public Collection<SalesOrder> SalesOrders { get; set; }
}
