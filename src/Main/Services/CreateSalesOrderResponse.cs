namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Holds the number of a created order.</summary>
public class CreateSalesOrderResponse : ServiceResponse
{
    /// <summary>Gets or sets the order number.</summary>
    public string OrderNumber { get; set; }
}
