namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

using System.Collections.ObjectModel;

/// <summary>A sales order, pending until it has a sales id.</summary>
public class SalesOrder
{
    /// <summary>Gets or sets the sales id.</summary>
    public string SalesId { get; set; }

    /// <summary>Gets or sets the confirmation id.</summary>
    public string ConfirmationId { get; set; }

    /// <summary>Gets or sets the transaction id.</summary>
    public string TransactionId { get; set; }

    /// <summary>Gets or sets the customer account number.</summary>
    public string CustomerId { get; set; }

    /// <summary>Gets or sets the email.</summary>
    public string Email { get; set; }

    /// <summary>Gets the items.</summary>
    public Collection<TransactionItem> Items { get; } = new();

    /// <summary>Gets or sets the total amount.</summary>
    public decimal TotalAmount { get; set; }
}
