namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

/// <summary>Holds the payment card types.</summary>
public class PaymentCardTypesResponse : ServiceResponse
{
    /// <summary>Gets the card types.</summary>
    public Collection<string> CardTypes { get; private set; }

    /// <summary>Sets the card types.</summary>
    public void SetCardTypes(IEnumerable<string> cardTypes)
    {
        this.CardTypes = new Collection<string>(cardTypes.ToList());
    }
}
