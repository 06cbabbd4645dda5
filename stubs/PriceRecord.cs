// Stand-in for a price row of the channel database behind the commerce back end.
namespace Stubs;

/// <summary>A price of a listing, for all catalogs and tiers or for one of them.</summary>
public class PriceRecord
{
    /// <summary>Gets or sets the listing id.</summary>
    public long ListingId { get; set; }

    /// <summary>Gets or sets the catalog id, or null for every catalog.</summary>
    public long? CatalogId { get; set; }

    /// <summary>Gets or sets the loyalty tier id, or null for every customer.</summary>
    public long? AffiliationLoyaltyTierId { get; set; }

    /// <summary>Gets or sets the price.</summary>
    public decimal Price { get; set; }
}
