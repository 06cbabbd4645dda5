namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Holds no value.</summary>
public class NullResponse : ServiceResponse
{
}
