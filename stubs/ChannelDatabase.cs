// Stand-in for the channel database behind the commerce back end: in memory, one per operating unit number.
namespace Stubs
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

    /// <summary>In-memory stand-in for the channel database of one operating unit.</summary>
    public class ChannelDatabase
    {
        /// <summary>The databases by operating unit number.</summary>
        private static readonly ConcurrentDictionary<string, ChannelDatabase> Databases = new ConcurrentDictionary<string, ChannelDatabase>();

        /// <summary>The last number handed out.</summary>
        private long lastNumber;

        /// <summary>Gets or sets the channel configuration.</summary>
        public ChannelConfiguration ChannelConfiguration { get; set; }

        /// <summary>Gets the tender types the channel takes.</summary>
        public Collection<TenderType> TenderTypes { get; } = new Collection<TenderType>();

        /// <summary>Gets the payment card types.</summary>
        public Collection<string> CardTypes { get; } = new Collection<string>();

        /// <summary>Gets the countries or regions.</summary>
        public Collection<CountryInfo> Countries { get; } = new Collection<CountryInfo>();

        /// <summary>Gets the states or provinces.</summary>
        public Collection<StateProvinceInfo> StateProvinces { get; } = new Collection<StateProvinceInfo>();

        /// <summary>Gets the delivery options.</summary>
        public Collection<DeliveryOption> DeliveryOptions { get; } = new Collection<DeliveryOption>();

        /// <summary>Gets the carts.</summary>
        public Collection<ShoppingCart> Carts { get; } = new Collection<ShoppingCart>();

        /// <summary>Gets the customers.</summary>
        public Collection<Customer> Customers { get; } = new Collection<Customer>();

        /// <summary>Gets the sales orders.</summary>
        public Collection<SalesOrder> SalesOrders { get; } = new Collection<SalesOrder>();

        /// <summary>Gets the gift cards.</summary>
        public Collection<GiftCardInformation> GiftCards { get; } = new Collection<GiftCardInformation>();

        /// <summary>Gets the loyalty cards.</summary>
        public Collection<LoyaltyCard> LoyaltyCards { get; } = new Collection<LoyaltyCard>();

        /// <summary>Gets the loyalty card transactions.</summary>
        public Collection<LoyaltyCardTransaction> LoyaltyCardTransactions { get; } = new Collection<LoyaltyCardTransaction>();

        /// <summary>Gets the price records.</summary>
        public Collection<PriceRecord> Prices { get; } = new Collection<PriceRecord>();

        /// <summary>Gets the activation tokens by email, as the activation mail carries them.</summary>
        public Dictionary<string, string> ActivationTokens { get; } = new Dictionary<string, string>();

        /// <summary>Opens the database of an operating unit.</summary>
        /// <param name="operatingUnitNumber">The operating unit number.</param>
        /// <returns>The same database for the same number.</returns>
        public static ChannelDatabase Open(string operatingUnitNumber)
        {
            return Databases.GetOrAdd(operatingUnitNumber, number => new ChannelDatabase());
        }

        /// <summary>Gets the next number of the database's counter.</summary>
        /// <returns>The next number.</returns>
        public long NextNumber()
        {
            return Interlocked.Increment(ref this.lastNumber);
        }
    }
}
