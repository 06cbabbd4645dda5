namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Storefront;
using Stubs;

/// <summary>Base class for all controllers.</summary>
public class ControllerBase
{
    /// <summary>Gets the storefront configuration.</summary>
    protected IConfiguration Configuration { get; private set; }

    /// <summary>Gets the channel database of the configured operating unit.</summary>
    protected ChannelDatabase Database
    {
        get
        {
            return ChannelDatabase.Open(this.Configuration.OperatingUnitNumber);
        }
    }

    /// <summary>Sets the storefront configuration.</summary>
    public void SetConfiguration(IConfiguration configuration)
    {
        this.Configuration = configuration;
    }
}
