namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A loyalty card.</summary>
public class LoyaltyCard
{
    /// <summary>Gets or sets the card number.</summary>
    public string CardNumber { get; set; }

    /// <summary>Gets or sets the customer account number.</summary>
    public string CustomerId { get; set; }

    /// <summary>Gets or sets the points.</summary>
    public decimal Points { get; set; }
}
