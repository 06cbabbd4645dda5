namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Marks the checkout service.</summary>
public interface ICheckoutService
{
}
