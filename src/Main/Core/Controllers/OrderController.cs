/*
 * Finds sales orders in the channel database, telling committed orders (SalesId set) from pending
 * ones (SalesId null). Each single-order lookup finds its match, throws when there is none, and
 * then fetches it again through the customer listing so that includeSalesLines is applied in one
 * place.
 */
namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Reads sales orders.</summary>
public class OrderController : ControllerBase
{
    /// <summary>Gets the sales orders of a customer.</summary>
    public Collection<SalesOrder> GetSalesOrdersByCustomer(string accountNumber, bool includeSalesLines, ISearchEngine searchEngine)
    {
        var orders = new Collection<SalesOrder>();
        foreach (SalesOrder order in this.Database.SalesOrders.Where(o => o.CustomerId == accountNumber))
        {
            // With lines, the stored order itself is returned after its items get product details
            // written into them; without, a new order copies only the header fields, so changes to
            // its fields do not reach the database.
            if (includeSalesLines)
            {
                foreach (TransactionItem item in order.Items)
                {
                    // The details come straight from the search engine with no validation, so a
                    // listing missing from the index keeps whatever GetProductDetails returns,
                    // which for the sample Storefront is null.
                    item.ProductDetails = searchEngine.GetProductDetails(item.ListingId);
                }

                orders.Add(order);
            }
            else
            {
                orders.Add(new SalesOrder { SalesId = order.SalesId, ConfirmationId = order.ConfirmationId, TransactionId = order.TransactionId, CustomerId = order.CustomerId, Email = order.Email, TotalAmount = order.TotalAmount });
            }
        }

        return orders;
    }

    /// <summary>Gets a committed sales order by its sales id.</summary>
    public SalesOrder GetCommittedSalesOrder(string salesId, bool includeSalesLines, ISearchEngine searchEngine)
    {
        // The SalesId null check keeps a null salesId from matching a pending order.
        SalesOrder order = this.Database.SalesOrders.FirstOrDefault(o => o.SalesId != null && o.SalesId == salesId);
        if (order == null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Sales order {0} was not found.", salesId));
        }

        // Looked up again by TransactionId among the same customer's orders; for example SO1 leads
        // to customer C1, whose orders include T1, which First picks.
        return this.GetSalesOrdersByCustomer(order.CustomerId, includeSalesLines, searchEngine).First(o => o.TransactionId == order.TransactionId);
    }

    /// <summary>Gets a committed sales order by its confirmation id.</summary>
    public SalesOrder GetCommittedSalesOrderByConfirmationId(string confirmationId, bool includeSalesLines, ISearchEngine searchEngine)
    {
        SalesOrder order = this.Database.SalesOrders.FirstOrDefault(o => o.SalesId != null && o.ConfirmationId == confirmationId);
        if (order == null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Sales order with confirmation {0} was not found.", confirmationId));
        }

        return this.GetSalesOrdersByCustomer(order.CustomerId, includeSalesLines, searchEngine).First(o => o.TransactionId == order.TransactionId);
    }

    /// <summary>Gets a pending sales order by its transaction id.</summary>
    public SalesOrder GetPendingSalesOrder(string transactionId, bool includeSalesLines, ISearchEngine searchEngine)
    {
        SalesOrder order = this.Database.SalesOrders.FirstOrDefault(o => o.SalesId == null && o.TransactionId == transactionId);
        if (order == null)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Pending order {0} was not found.", transactionId));
        }

        return this.GetSalesOrdersByCustomer(order.CustomerId, includeSalesLines, searchEngine).First(o => o.TransactionId == order.TransactionId);
    }
}
