namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds delivery options.</summary>
public class DeliveryOptionsResponse : ServiceResponse
{
    /// <summary>Gets the delivery options.</summary>
    public Collection<DeliveryOption> DeliveryOptions { get; private set; }

    /// <summary>Gets the delivery options of each line.</summary>
    public Collection<LineDeliveryOption> LineDeliveryOptions { get; private set; }

    /// <summary>Sets the delivery options.</summary>
    public void SetDeliveryOptions(IEnumerable<DeliveryOption> deliveryOptions)
    {
        this.DeliveryOptions = new Collection<DeliveryOption>(deliveryOptions.ToList());
    }

    /// <summary>Sets the delivery options of each line.</summary>
    public void SetLineDeliveryOptions(IEnumerable<LineDeliveryOption> lineDeliveryOptions)
    {
        this.LineDeliveryOptions = new Collection<LineDeliveryOption>(lineDeliveryOptions.ToList());
    }
}
