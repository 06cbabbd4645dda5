namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds the countries or regions.</summary>
public class CountryInfoResponse : ServiceResponse
{
    /// <summary>Gets or sets the countries or regions.</summary>
    public Collection<CountryInfo> Countries { get; set; }
}
