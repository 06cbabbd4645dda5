namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>Response holding no value.</summary>
public class NullResponse : ServiceResponse
{
}
