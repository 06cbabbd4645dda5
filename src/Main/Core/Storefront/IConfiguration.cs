namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Storefront;

/// <summary>The configuration of the storefront.</summary>
public interface IConfiguration
{
    /// <summary>Gets the operating unit number of the channel the site is.</summary>
    string OperatingUnitNumber { get; }
}
