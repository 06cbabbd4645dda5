namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System.Collections.ObjectModel;
    using System.Globalization;

    /// <summary>Base class for all service responses.</summary>
    public class ServiceResponse
    {
        /// <summary>Gets the errors of the call.</summary>
        public Collection<ResponseError> Errors { get; } = new Collection<ResponseError>();

        /// <summary>Adds an error to the response.</summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorMessage">The message format.</param>
        /// <param name="args">The values of the message format.</param>
        public void AddError(string errorCode, string errorMessage, params object[] args)
        {
            this.Errors.Add(new ResponseError { ErrorCode = errorCode, ErrorMessage = string.Format(CultureInfo.InvariantCulture, errorMessage, args) });
        }
    }
}
