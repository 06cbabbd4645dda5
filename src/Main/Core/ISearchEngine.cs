namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core
{
    /// <summary>The storefront's search index.</summary>
    public interface ISearchEngine
    {
        /// <summary>Gets the product details of a listing.</summary>
        /// <param name="listingId">The listing id.</param>
        /// <returns>The product details, or null when the listing is not indexed.</returns>
        string GetProductDetails(long listingId);
    }
}
