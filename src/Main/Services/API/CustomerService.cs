namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.InteropServices;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

    /// <summary>
    /// Global API layer for the dotcom site for the customer module.
    /// </summary>
    [ComVisible(false)]
    public abstract class CustomerServiceBase : ServiceBase<CustomerController>, ICustomerService
    {
        /// <summary>
        /// Gets the customer profile.
        /// </summary>
        /// <returns>The customer object.</returns>
        public virtual CustomerResponse GetCustomer()
        {
            var response = new CustomerResponse();

            // The account number is supplied by the authorized-user wrapper, not the caller.
            this.ExecuteForAuthorizedUser(
                response,
                (string accountNumber) =>
                {
                    response.Customer = this.Controller.GetCustomer(accountNumber);
                });

            return response;
        }

        /// <summary>
        /// Creates a customer.
        /// </summary>
        /// <param name="customer">The customer object to create.</param>
        /// <returns>The created customer object.</returns>
        public virtual CustomerResponse CreateCustomer(Customer customer)
        {
            var response = new CustomerResponse();

            // When the user is already associated with a customer, nothing is created and the
            // response is returned with Customer unset.
            if (!this.ServiceUtility.IsAssociated())
            {
                this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // The new customer is tied to the signed-in user's identifier, not to anything
                    // in the customer object.
                    string identifier = this.ServiceUtility.GetUserIdentifier();

                    response.Customer = this.Controller.CreateCustomer(customer, identifier);

                    // Also update the access token with custom claim info
                    this.ServiceUtility.AddCustomClaims(response.Customer.AccountNumber);
                });
            }

            return response;
        }

        /// <summary>
        /// Creates a customer using given email address.
        /// </summary>
        /// <param name="emailAddress">The customer email address used to create the profile.</param>
        /// <param name="activationToken">The activation token to validate.</param>
        /// <returns>The created customer object.</returns>
        public virtual CustomerResponse CreateCustomerByEmail(string emailAddress, string activationToken)
        {
            var response = new CustomerResponse();
            if (!this.ServiceUtility.IsAssociated())
            {
                // Unlike CreateCustomer, this uses Execute, which is the wrapper for operations
                // without request validation.
                this.Execute(
                response,
                () =>
                {
                    string identifier = this.ServiceUtility.GetUserIdentifier();
                    response.Customer = this.Controller.CreateCustomerByEmail(emailAddress, activationToken, identifier);
                    this.ServiceUtility.AddCustomClaims(response.Customer.AccountNumber);
                });
            }

            return response;
        }

        /// <summary>
        /// Determines whether email has a matching customer.
        /// </summary>
        /// <param name="emailAddress">Email for the customer.</param>
        /// <returns>A flag indicating whether email is in use.</returns>
        public virtual bool SearchCustomers(string emailAddress)
        {
            var response = new CustomerResponse();

            // The flag stays false when the user is already associated, so associated users get
            // false whatever the email is.
            bool customerExists = false;
            if (!this.ServiceUtility.IsAssociated())
            {
                // The response exists only for the wrapper. The caller receives the flag alone.
                this.Execute(
                    response,
                    () =>
                {
                    customerExists = this.Controller.SearchCustomers(emailAddress);
                });
            }

            return customerExists;
        }

        /// <summary>
        /// Updates a customer profile.
        /// </summary>
        /// <param name="customer">The customer object to be updated.</param>
        /// <returns>The service response.</returns>
        public virtual NullResponse UpdateCustomer(Customer customer)
        {
            var response = new NullResponse();

            this.ExecuteForAuthorizedUser(
                response,
                (string accountNumber) =>
                {
                     // This overwrites any account number the caller sent, so updates always go to
                     // the signed-in customer.
                     customer.AccountNumber = accountNumber;
                     this.Controller.UpdateCustomer(customer);
                });

            return response;
        }

        /// <summary>
        /// Gets the customer's addresses.
        /// </summary>
        /// <returns>The customer's addresses.</returns>
        public virtual AddressCollectionResponse GetAddresses()
        {
            var response = new AddressCollectionResponse();
            Collection<Address> addresses = null;

            this.ExecuteForAuthorizedUser(
                response,
                (string accountNumber) =>
                {
                    addresses = this.Controller.GetAddresses(accountNumber);
                });

            // Addresses is assigned after the wrapper, so it is null if the action did not run.
            response.Addresses = addresses;
            return response;
        }

        /// <summary>
        /// Updates the addresses of the customer.
        /// </summary>
        /// <param name="addresses">List of addresses to be created or updated.</param>
        /// <returns>The service response.</returns>
        public virtual NullResponse UpdateAddresses(IEnumerable<Address> addresses)
        {
            var response = new NullResponse();

            this.ExecuteForAuthorizedUser(
               response,
               (string accountNumber) =>
               {
                   this.Controller.UpdateAddresses(accountNumber, addresses);
               });

            return response;
        }

        /// <summary>
        /// Associates the customer with the given parameters.
        /// </summary>
        /// <param name="email">Customer email.</param>
        /// <param name="givenName">Customer first name.</param>
        /// <param name="surname">Customer last name.</param>
        /// <param name="userId">User Identifier.</param>
        /// <returns>The service response.</returns>
        public virtual StringResponse AssociateCustomer(string email, string givenName, string surname, string userId)
        {
            var response = new StringResponse();
            this.ExecuteAfterRequestValidation(
                response,
                () =>
                {
                    // All four identity values come from the caller, not from the session.
                    response.Value = this.Controller.AssociateCustomer(email, givenName, surname, userId);
                });

            return response;
        }
    }
}
