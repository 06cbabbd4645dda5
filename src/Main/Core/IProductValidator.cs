namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core
{
    /// <summary>Validates product details.</summary>
    public interface IProductValidator
    {
        /// <summary>Throws when the product details are not valid.</summary>
        /// <param name="productDetails">The product details.</param>
        void ValidateProductDetails(string productDetails);
    }
}
