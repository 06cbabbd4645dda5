namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System.Runtime.InteropServices;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

    /// <summary>
    /// Global API layer for the dotcom site.
    /// </summary>
    [ComVisible(false)]
    public abstract class OrderServiceBase : ServiceBase<OrderController>, IOrderService
    {
        /// <summary>
        /// Gets all sales orders by customer.
        /// </summary>
        /// <param name="includeSalesLines">Flag to include sales lines.</param>
        /// <returns>Collection of sales orders.</returns>
        public virtual SalesOrderCollectionResponse GetSalesOrdersByCustomer(bool includeSalesLines)
        {
            var response = new SalesOrderCollectionResponse();
            // The list is scoped to the signed-in customer's account number, which the
            // authorized-user wrapper supplies.
            this.ExecuteForAuthorizedUser(
                response,
                (string accountNumber) =>
                {
                    response.SalesOrders = this.Controller.GetSalesOrdersByCustomer(accountNumber, includeSalesLines, this.SearchEngine);
                });

            return response;
        }

        /// <summary>
        /// Gets the committed sales order by sales id.
        /// </summary>
        /// <param name="salesId">The Sales Id.</param>
        /// <param name="includeSalesLines">Flag to get order with sales lines.</param>
        /// <returns>Sales order.</returns>
        public virtual SalesOrderResponse GetCommittedSalesOrder(string salesId, bool includeSalesLines)
        {
            var response = new SalesOrderResponse();
            this.ExecuteForAuthorizedUser(
                response,
                (string accountNumber) =>
                {
                    // This runs only for an authorized user. The order is selected by salesId, and
                    // the search engine is passed so the controller can fill line details when
                    // requested.
                    response.SalesOrder = this.Controller.GetCommittedSalesOrder(salesId, includeSalesLines, this.SearchEngine);
                });

            return response;
        }

        /// <summary>
        /// Gets the committed sales order by confirmation id.
        /// </summary>
        /// <param name="confirmationId">The sales confirmation id.</param>
        /// <param name="includeSalesLines">Flag to get order with sales lines.</param>
        /// <returns>Sales order.</returns>
        public virtual SalesOrderResponse GetCommittedSalesOrderByConfirmationId(string confirmationId, bool includeSalesLines)
        {
            var response = new SalesOrderResponse();
            this.ExecuteForAuthorizedUser(
                response,
                (string accountNumber) =>
                {
                    // This works the same way as the salesId lookup, but it is keyed by the
                    // confirmation id.
                    response.SalesOrder = this.Controller.GetCommittedSalesOrderByConfirmationId(confirmationId, includeSalesLines, this.SearchEngine);
                });

            return response;
        }

        /// <summary>
        /// Gets the pending sales order by transaction id.
        /// </summary>
        /// <param name="transactionId">The Transaction Id.</param>
        /// <param name="includeSalesLines">Flag to get order with sales line.</param>
        /// <returns>Sales order.</returns>
        public virtual SalesOrderResponse GetPendingSalesOrder(string transactionId, bool includeSalesLines)
        {
            var response = new SalesOrderResponse();
            this.ExecuteForAuthorizedUser(
                response,
                (string accountNumber) =>
                {
                    // Pending orders are looked up by transaction id rather than sales id.
                    response.SalesOrder = this.Controller.GetPendingSalesOrder(transactionId, includeSalesLines, this.SearchEngine);
                });

            return response;
        }
    }
}
