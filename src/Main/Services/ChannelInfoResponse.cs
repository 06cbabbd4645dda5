namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds the channel configuration.</summary>
public class ChannelInfoResponse : ServiceResponse
{
    /// <summary>Gets or sets the channel configuration.</summary>
    public ChannelConfiguration ChannelConfiguration { get; set; }
}
