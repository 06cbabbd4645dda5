namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>The ship-to address of a cart line.</summary>
public class SelectedLineShippingInfo
{
    /// <summary>Gets or sets the line id.</summary>
    public string LineId { get; set; }

    /// <summary>Gets or sets the ship-to address.</summary>
    public Address ShipToAddress { get; set; }
}
