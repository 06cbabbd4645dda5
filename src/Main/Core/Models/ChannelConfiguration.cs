namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>The configuration of a channel.</summary>
public class ChannelConfiguration
{
    /// <summary>Gets or sets the currency code.</summary>
    public string CurrencyCode { get; set; }
}
