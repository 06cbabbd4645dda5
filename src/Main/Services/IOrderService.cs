namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Marks the order service.</summary>
public interface IOrderService
{
}
