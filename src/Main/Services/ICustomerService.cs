namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Marks the customer service.</summary>
public interface ICustomerService
{
}
