namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

using System;

/// <summary>A loyalty card transaction.</summary>
public class LoyaltyCardTransaction
{
    /// <summary>Gets or sets the card number.</summary>
    public string CardNumber { get; set; }

    /// <summary>Gets or sets the reward point id.</summary>
    public string RewardPointId { get; set; }

    /// <summary>Gets or sets the points.</summary>
    public decimal Points { get; set; }

    /// <summary>Gets or sets the date.</summary>
    public DateTime TransactionDate { get; set; }
}
