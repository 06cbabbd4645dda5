namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core;

/// <summary>Validates product details.</summary>
public interface IProductValidator
{
    /// <summary>Throws when the product details are not valid.</summary>
    void ValidateProductDetails(string productDetails);
}
