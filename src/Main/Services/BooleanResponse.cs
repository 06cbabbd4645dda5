namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Holds a flag.</summary>
public class BooleanResponse : ServiceResponse
{
    /// <summary>Gets or sets a value indicating whether the answer is true.</summary>
    public bool IsTrue { get; set; }
}
