namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Holds a string.</summary>
public class StringResponse : ServiceResponse
{
    /// <summary>Gets or sets the value.</summary>
    public string Value { get; set; }
}
