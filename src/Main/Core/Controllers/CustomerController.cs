namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Reads and changes customers and their addresses.</summary>
public class CustomerController : ControllerBase
{
    /// <summary>Gets a customer.</summary>
    public Customer GetCustomer(string accountNumber)
    {
        Customer customer = this.Database.Customers.FirstOrDefault(c => c.AccountNumber == accountNumber);
        if (customer == null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Customer {0} was not found.", accountNumber));
        }

        return customer;
    }

    /// <summary>Creates a customer for a user.</summary>
    public Customer CreateCustomer(Customer customer, string userId)
    {
        customer.AccountNumber = this.Database.NextNumber().ToString(CultureInfo.InvariantCulture);
        customer.UserIdentifier = userId;
        this.Database.Customers.Add(customer);
        return customer;
    }

    /// <summary>Creates or associates the customer of an email, once its activation token is shown.</summary>
    public Customer CreateCustomerByEmail(string emailAddress, string activationToken, string userId)
    {
        string expectedToken;
        if (!this.Database.ActivationTokens.TryGetValue(emailAddress, out expectedToken) || expectedToken != activationToken)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Activation token {0} is not valid for {1}.", activationToken, emailAddress));
        }

        this.Database.ActivationTokens.Remove(emailAddress);
        return this.Associate(emailAddress, null, null, userId);
    }

    /// <summary>Determines whether a customer has an email.</summary>
    public bool SearchCustomers(string emailAddress)
    {
        return this.Database.Customers.Any(c => string.Equals(c.Email, emailAddress, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Updates the names and email of a customer.</summary>
    public void UpdateCustomer(Customer customer)
    {
        Customer stored = this.GetCustomer(customer.AccountNumber);
        stored.FirstName = customer.FirstName;
        stored.LastName = customer.LastName;
        stored.Email = customer.Email;
    }

    /// <summary>Gets the addresses of a customer.</summary>
    public Collection<Address> GetAddresses(string accountNumber)
    {
        return this.GetCustomer(accountNumber).Addresses;
    }

    /// <summary>Adds the addresses with RecordId 0 to a customer and replaces the others by RecordId.</summary>
    public void UpdateAddresses(string accountNumber, IEnumerable<Address> addresses)
    {
        Collection<Address> stored = this.GetAddresses(accountNumber);
        foreach (Address address in addresses)
        {
            if (address.RecordId == 0)
            {
                address.RecordId = this.Database.NextNumber();
                stored.Add(address);
            }
            else
            {
                stored[stored.IndexOf(stored.First(a => a.RecordId == address.RecordId))] = address;
            }
        }
    }

    /// <summary>Associates a user with the customer of an email, creating one when there is none.</summary>
    public string AssociateCustomer(string email, string givenName, string surname, string userId)
    {
        return this.Associate(email, givenName, surname, userId).AccountNumber;
    }

    /// <summary>Associates a user with the customer of an email, creating one when there is none.</summary>
    private Customer Associate(string email, string firstName, string lastName, string userId)
    {
        Customer customer = this.Database.Customers.FirstOrDefault(c => string.Equals(c.Email, email, StringComparison.OrdinalIgnoreCase))
            ?? this.CreateCustomer(new Customer { Email = email, FirstName = firstName, LastName = lastName }, userId);
        customer.UserIdentifier = userId;
        return customer;
    }
}
