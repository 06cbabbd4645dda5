namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds the delivery preferences of the cart lines.</summary>
public class DeliveryPreferenceResponse : ServiceResponse
{
    /// <summary>Gets or sets the delivery preferences of the cart lines.</summary>
    public Collection<LineDeliveryOption> CartDeliveryPreferences { get; set; }
}
