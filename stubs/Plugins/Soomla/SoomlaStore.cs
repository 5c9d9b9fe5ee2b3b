// Stand-in for the Soomla store plug-in (billing): answers unpaid. Initialize raises
// OnSoomlaStoreInitialized; buying a known item raises OnMarketPurchaseCancelled, never OnMarketPurchase;
// buying an unknown id throws. A test raises a paid purchase itself through StoreEvents.OnMarketPurchase.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    /// <summary>The store's events. Public fields that start as empty delegates, so anyone may raise them.</summary>
    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized = delegate { };
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
        public static Action OnRestoreTransactionsStarted = delegate { };
        public static Action<bool> OnRestoreTransactionsFinished = delegate { };
    }

    public static class SoomlaStore
    {
        static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

        public static bool Initialized { get; private set; }

        public static bool Initialize(IStoreAssets storeAssets)
        {
            items.Clear();
            foreach (VirtualGood good in storeAssets.GetGoods()) items[good.ItemId] = good;
            Initialized = true;
            StoreEvents.OnSoomlaStoreInitialized();
            return true;
        }

        public static void StartIabServiceInBg() { }
        public static void StopIabServiceInBg() { }

        /// <summary>Nothing to restore without a billing service: started, then finished with false.</summary>
        public static void RestoreTransactions()
        {
            StoreEvents.OnRestoreTransactionsStarted();
            StoreEvents.OnRestoreTransactionsFinished(false);
        }

        internal static PurchasableVirtualItem GetItem(string itemId)
        {
            if (itemId != null && items.TryGetValue(itemId, out PurchasableVirtualItem item)) return item;
            throw new VirtualItemNotFoundException(itemId);
        }
    }

    public static class StoreInventory
    {
        /// <summary>Unknown ids (or a store not initialised) throw VirtualItemNotFoundException.</summary>
        public static void BuyItem(string itemId) => SoomlaStore.GetItem(itemId).Buy("");
    }
}
