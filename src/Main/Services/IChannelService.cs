namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Marks the channel service.</summary>
public interface IChannelService
{
}
