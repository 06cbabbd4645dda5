// Stand-in for the channel database behind the commerce back end: in memory, one per operating unit number.
namespace Stubs;

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>In-memory stand-in for the channel database of one operating unit.</summary>
public class ChannelDatabase
{
    /// <summary>The databases by operating unit number.</summary>
    private static readonly ConcurrentDictionary<string, ChannelDatabase> Databases = new();

    /// <summary>The last number handed out.</summary>
    private long lastNumber;

    /// <summary>Gets or sets the channel configuration.</summary>
    public ChannelConfiguration ChannelConfiguration { get; set; }

    /// <summary>Gets the tender types the channel takes.</summary>
    public Collection<TenderType> TenderTypes { get; } = new();

    /// <summary>Gets the payment card types.</summary>
    public Collection<string> CardTypes { get; } = new();

    /// <summary>Gets the countries or regions.</summary>
    public Collection<CountryInfo> Countries { get; } = new();

    /// <summary>Gets the states or provinces.</summary>
    public Collection<StateProvinceInfo> StateProvinces { get; } = new();

    /// <summary>Gets the delivery options.</summary>
    public Collection<DeliveryOption> DeliveryOptions { get; } = new();

    /// <summary>Gets the carts.</summary>
    public Collection<ShoppingCart> Carts { get; } = new();

    /// <summary>Gets the customers.</summary>
    public Collection<Customer> Customers { get; } = new();

    /// <summary>Gets the sales orders.</summary>
    public Collection<SalesOrder> SalesOrders { get; } = new();

    /// <summary>Gets the gift cards.</summary>
    public Collection<GiftCardInformation> GiftCards { get; } = new();

    /// <summary>Gets the loyalty cards.</summary>
    public Collection<LoyaltyCard> LoyaltyCards { get; } = new();

    /// <summary>Gets the loyalty card transactions.</summary>
    public Collection<LoyaltyCardTransaction> LoyaltyCardTransactions { get; } = new();

    /// <summary>Gets the price records.</summary>
    public Collection<PriceRecord> Prices { get; } = new();

    /// <summary>Gets the activation tokens by email, as the activation mail carries them.</summary>
    public Dictionary<string, string> ActivationTokens { get; } = new();

    /// <summary>Opens the database of an operating unit, the same one for the same number.</summary>
    public static ChannelDatabase Open(string operatingUnitNumber)
    {
        return Databases.GetOrAdd(operatingUnitNumber, number => new());
    }

    /// <summary>Gets the next number of the database's counter.</summary>
    public long NextNumber()
    {
        return Interlocked.Increment(ref this.lastNumber);
    }
}
