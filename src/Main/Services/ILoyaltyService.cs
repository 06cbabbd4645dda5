namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Marks the loyalty service.</summary>
public interface ILoyaltyService
{
}
