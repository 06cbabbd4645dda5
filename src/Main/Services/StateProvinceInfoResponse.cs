namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds the states or provinces.</summary>
public class StateProvinceInfoResponse : ServiceResponse
{
    /// <summary>Gets or sets the states or provinces.</summary>
    public Collection<StateProvinceInfo> StateProvinces { get; set; }
}
