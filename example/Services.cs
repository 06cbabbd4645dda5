namespace StorefrontExample;

using System;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Storefront;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services;

/// <summary>The storefront's channel service.</summary>
public class ChannelService : ChannelServiceBase
{
    private readonly Storefront storefront;

    /// <summary>Initializes a new instance of the <see cref="ChannelService"/> class.</summary>
    public ChannelService(Storefront storefront)
    {
        this.storefront = storefront;
    }

    /// <inheritdoc/>
    protected override ISearchEngine SearchEngine
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override IProductValidator ProductValidator
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override ServiceUtilityBase ServiceUtility
    {
        get
        {
            return this.storefront.Session;
        }
    }

    /// <inheritdoc/>
    protected override IConfiguration Configuration
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override void Execute(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action)
    {
        this.storefront.ExecuteForAuthorizedUser(response, action);
    }
}

/// <summary>The storefront's checkout service.</summary>
public class CheckoutService : CheckoutServiceBase
{
    private readonly Storefront storefront;

    /// <summary>Initializes a new instance of the <see cref="CheckoutService"/> class.</summary>
    public CheckoutService(Storefront storefront)
    {
        this.storefront = storefront;
    }

    /// <inheritdoc/>
    protected override ISearchEngine SearchEngine
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override IProductValidator ProductValidator
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override ServiceUtilityBase ServiceUtility
    {
        get
        {
            return this.storefront.Session;
        }
    }

    /// <inheritdoc/>
    protected override IConfiguration Configuration
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override void Execute(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action)
    {
        this.storefront.ExecuteForAuthorizedUser(response, action);
    }
}

/// <summary>The storefront's customer service.</summary>
public class CustomerService : CustomerServiceBase
{
    private readonly Storefront storefront;

    /// <summary>Initializes a new instance of the <see cref="CustomerService"/> class.</summary>
    public CustomerService(Storefront storefront)
    {
        this.storefront = storefront;
    }

    /// <inheritdoc/>
    protected override ISearchEngine SearchEngine
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override IProductValidator ProductValidator
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override ServiceUtilityBase ServiceUtility
    {
        get
        {
            return this.storefront.Session;
        }
    }

    /// <inheritdoc/>
    protected override IConfiguration Configuration
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override void Execute(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action)
    {
        this.storefront.ExecuteForAuthorizedUser(response, action);
    }
}

/// <summary>The storefront's loyalty service.</summary>
public class LoyaltyService : LoyaltyServiceBase
{
    private readonly Storefront storefront;

    /// <summary>Initializes a new instance of the <see cref="LoyaltyService"/> class.</summary>
    public LoyaltyService(Storefront storefront)
    {
        this.storefront = storefront;
    }

    /// <inheritdoc/>
    protected override ISearchEngine SearchEngine
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override IProductValidator ProductValidator
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override ServiceUtilityBase ServiceUtility
    {
        get
        {
            return this.storefront.Session;
        }
    }

    /// <inheritdoc/>
    protected override IConfiguration Configuration
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override void Execute(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action)
    {
        this.storefront.ExecuteForAuthorizedUser(response, action);
    }
}

/// <summary>The storefront's order service.</summary>
public class OrderService : OrderServiceBase
{
    private readonly Storefront storefront;

    /// <summary>Initializes a new instance of the <see cref="OrderService"/> class.</summary>
    public OrderService(Storefront storefront)
    {
        this.storefront = storefront;
    }

    /// <inheritdoc/>
    protected override ISearchEngine SearchEngine
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override IProductValidator ProductValidator
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override ServiceUtilityBase ServiceUtility
    {
        get
        {
            return this.storefront.Session;
        }
    }

    /// <inheritdoc/>
    protected override IConfiguration Configuration
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override void Execute(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action)
    {
        this.storefront.ExecuteForAuthorizedUser(response, action);
    }
}

/// <summary>The storefront's pricing service.</summary>
public class PricingService : PricingServiceBase
{
    private readonly Storefront storefront;

    /// <summary>Initializes a new instance of the <see cref="PricingService"/> class.</summary>
    public PricingService(Storefront storefront)
    {
        this.storefront = storefront;
    }

    /// <inheritdoc/>
    protected override ISearchEngine SearchEngine
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override IProductValidator ProductValidator
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override ServiceUtilityBase ServiceUtility
    {
        get
        {
            return this.storefront.Session;
        }
    }

    /// <inheritdoc/>
    protected override IConfiguration Configuration
    {
        get
        {
            return this.storefront;
        }
    }

    /// <inheritdoc/>
    protected override void Execute(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteAfterRequestValidation(ServiceResponse response, Action action)
    {
        this.storefront.Execute(response, action);
    }

    /// <inheritdoc/>
    protected override void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action)
    {
        this.storefront.ExecuteForAuthorizedUser(response, action);
    }
}
