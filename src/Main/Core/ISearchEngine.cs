namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core;

/// <summary>The storefront's search index.</summary>
public interface ISearchEngine
{
    /// <summary>Gets the product details of a listing, or null when it is not indexed.</summary>
    string GetProductDetails(long listingId);
}
