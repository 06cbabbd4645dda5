namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>The delivery option chosen for an order.</summary>
public class SelectedDeliveryOption
{
    /// <summary>Gets or sets the delivery mode id.</summary>
    public string DeliveryModeId { get; set; }

    /// <summary>Gets or sets the ship-to address.</summary>
    public Address CustomAddress { get; set; }
}
