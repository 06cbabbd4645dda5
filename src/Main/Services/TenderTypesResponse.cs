namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.Generic;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Holds which tender types the channel takes.</summary>
public class TenderTypesResponse : ServiceResponse
{
    /// <summary>Gets a value indicating whether credit cards are taken.</summary>
    public bool HasCreditCardPayment { get; private set; }

    /// <summary>Gets a value indicating whether gift cards are taken.</summary>
    public bool HasGiftCardPayment { get; private set; }

    /// <summary>Gets a value indicating whether loyalty cards are taken.</summary>
    public bool HasLoyaltyCardPayment { get; private set; }

    /// <summary>Sets the flags from the tender types of the channel.</summary>
    public void SetTenderTypes(IEnumerable<TenderType> tenderTypes)
    {
        this.HasCreditCardPayment = tenderTypes.Contains(TenderType.CreditCard);
        this.HasGiftCardPayment = tenderTypes.Contains(TenderType.GiftCard);
        this.HasLoyaltyCardPayment = tenderTypes.Contains(TenderType.LoyaltyCard);
    }
}
