namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

using System.Collections.ObjectModel;

/// <summary>A customer.</summary>
public class Customer
{
    /// <summary>Gets or sets the account number.</summary>
    public string AccountNumber { get; set; }

    /// <summary>Gets or sets the first name.</summary>
    public string FirstName { get; set; }

    /// <summary>Gets or sets the last name.</summary>
    public string LastName { get; set; }

    /// <summary>Gets or sets the email.</summary>
    public string Email { get; set; }

    /// <summary>Gets or sets the identifier of the signed-in user.</summary>
    public string UserIdentifier { get; set; }

    /// <summary>Gets the addresses.</summary>
    public Collection<Address> Addresses { get; } = new();
}
