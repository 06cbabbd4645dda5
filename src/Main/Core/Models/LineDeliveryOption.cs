namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

using System.Collections.ObjectModel;

/// <summary>The delivery options of a cart line.</summary>
public class LineDeliveryOption
{
    /// <summary>Gets or sets the line id.</summary>
    public string LineId { get; set; }

    /// <summary>Gets the delivery options.</summary>
    public Collection<DeliveryOption> DeliveryOptions { get; } = new();
}
