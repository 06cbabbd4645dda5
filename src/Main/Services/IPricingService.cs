namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Marks the pricing service.</summary>
public interface IPricingService
{
}
