namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Models;

/// <summary>Reads and changes shopping carts.</summary>
public class ShoppingCartController : ControllerBase
{
    /// <summary>Gets a shopping cart.</summary>
    public ShoppingCart GetShoppingCart(string cartId, string customerId, ShoppingCartDataLevel dataLevel, IProductValidator productValidator, ISearchEngine searchEngine)
    {
        return this.PrepareCart(this.LoadCart(cartId, customerId), dataLevel, productValidator, searchEngine);
    }

    /// <summary>Removes lines from a shopping cart.</summary>
    public ShoppingCart RemoveItems(string cartId, string customerId, IEnumerable<string> lineIds, ShoppingCartDataLevel dataLevel, IProductValidator productValidator, ISearchEngine searchEngine)
    {
        ShoppingCart cart = this.LoadCart(cartId, customerId);
        foreach (TransactionItem item in cart.Items.Where(i => lineIds.Contains(i.LineId)).ToList())
        {
            cart.Items.Remove(item);
        }

        return this.PrepareCart(cart, dataLevel, productValidator, searchEngine);
    }

    /// <summary>Loads a cart, checking its customer unless customerId is null.</summary>
    protected ShoppingCart LoadCart(string cartId, string customerId)
    {
        ShoppingCart cart = this.Database.Carts.FirstOrDefault(c => c.CartId == cartId);
        if (cart == null || (customerId != null && customerId != cart.CustomerId))
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Cart {0} of customer {1} was not found.", cartId, customerId));
        }

        return cart;
    }

    /// <summary>Fills in the product details and the total of a cart.</summary>
    protected ShoppingCart PrepareCart(ShoppingCart cart, ShoppingCartDataLevel dataLevel, IProductValidator productValidator, ISearchEngine searchEngine)
    {
        if (dataLevel != ShoppingCartDataLevel.Minimal)
        {
            foreach (TransactionItem item in cart.Items)
            {
                item.ProductDetails = searchEngine.GetProductDetails(item.ListingId);
                productValidator.ValidateProductDetails(item.ProductDetails);
            }
        }

        cart.TotalAmount = this.GetTotalAmount(cart);
        return cart;
    }

    /// <summary>Computes the total of the items and their delivery charges, plus the cart's delivery charge.</summary>
    protected decimal GetTotalAmount(ShoppingCart cart)
    {
        return cart.Items.Sum(i => (i.Price * i.Quantity) + i.DeliveryModeChargeAmount) + cart.DeliveryModeChargeAmount;
    }
}
