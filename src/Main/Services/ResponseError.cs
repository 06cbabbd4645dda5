namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>An error of a service call.</summary>
public class ResponseError
{
    /// <summary>Gets or sets the error code.</summary>
    public string ErrorCode { get; set; }

    /// <summary>Gets or sets the error message.</summary>
    public string ErrorMessage { get; set; }
}
