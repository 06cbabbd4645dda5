namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>A type of payment.</summary>
public enum TenderType
{
    /// <summary>A credit card.</summary>
    CreditCard,

    /// <summary>A gift card.</summary>
    GiftCard,

    /// <summary>A loyalty card.</summary>
    LoyaltyCard
}
