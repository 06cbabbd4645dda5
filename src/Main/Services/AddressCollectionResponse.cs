namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds addresses.</summary>
public class AddressCollectionResponse : ServiceResponse
{
    /// <summary>Gets or sets the addresses.</summary>
    public Collection<Address> Addresses { get; set; }
}
