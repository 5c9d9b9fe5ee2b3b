// Stand-in for the Soomla store plug-in (billing): the item classes a game declares its store assets with.
// A market purchase never completes here: PurchaseWithMarket.Buy answers unpaid (cancelled).
// The abstract Soomla.Store.PurchaseType lives in the game's own sources (src/Soomla/Store), which this
// assembly cannot see, so the items here take the one purchase kind the game sells with: PurchaseWithMarket.
using System;
using System.Globalization;
using UnityEngine;

namespace Soomla.Store
{
    /// <summary>What the game hands to SoomlaStore.Initialize: the goods it sells.</summary>
    public interface IStoreAssets
    {
        VirtualGood[] GetGoods();
    }

    public abstract class VirtualItem
    {
        public string Name;
        public string Description;
        public string ItemId;
        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name; Description = description; ItemId = itemId;
        }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseWithMarket PurchaseType;
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
            if (purchaseType != null) purchaseType.AssociatedItem = this;
        }
        public void Buy(string payload) => PurchaseType.Buy(payload);
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>A consumable good, bought any number of times.</summary>
    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>A good bought once and kept.</summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>The product as the market knows it.</summary>
    public class MarketItem
    {
        public string ProductId;
        public double Price;
        public MarketItem(string productId, double price) { ProductId = productId; Price = price; }
    }

    /// <summary>Bought with real money through the market; here the market always answers unpaid.</summary>
    public class PurchaseWithMarket
    {
        public PurchasableVirtualItem AssociatedItem;
        public MarketItem MarketItem;
        public PurchaseWithMarket(string productId, double price) : this(new MarketItem(productId, price)) { }
        public PurchaseWithMarket(MarketItem marketItem) { MarketItem = marketItem; }

        /// <summary>No billing service: the purchase is reported cancelled, never paid.</summary>
        public void Buy(string payload)
        {
            Debug.Log("[Store] purchase of " + AssociatedItem.ItemId + " not paid: no billing service");
            StoreEvents.OnMarketPurchaseCancelled(AssociatedItem);
        }
    }

    /// <summary>Thrown when an item id is not among the store assets.</summary>
    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string itemId) : base("Couldn't find a VirtualItem with itemId: " + itemId + ".") { }
    }
}
