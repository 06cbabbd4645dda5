namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds loyalty card transactions.</summary>
public class LoyaltyCardTransactionsResponse : ServiceResponse
{
    /// <summary>Gets or sets the loyalty card transactions.</summary>
    public Collection<LoyaltyCardTransaction> LoyaltyCardTransactions { get; set; }
}
