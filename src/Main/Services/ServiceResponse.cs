namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

using System.Collections.ObjectModel;
using System.Globalization;

/// <summary>Base class for all service responses.</summary>
public class ServiceResponse
{
    /// <summary>Gets the errors of the call.</summary>
    public Collection<ResponseError> Errors { get; } = new();

    /// <summary>Adds an error to the response.</summary>
    public void AddError(string errorCode, string errorMessage, params object[] args)
    {
        this.Errors.Add(new ResponseError { ErrorCode = errorCode, ErrorMessage = string.Format(CultureInfo.InvariantCulture, errorMessage, args) });
    }
}
