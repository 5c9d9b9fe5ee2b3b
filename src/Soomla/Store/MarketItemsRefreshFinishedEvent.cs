using UnityEngine;
using System.Collections.Generic;

namespace Soomla.Store {
    /// <summary>
    /// This event is dispatched when marketplace items have been successfully
    /// refreshed.
    /// </summary>
    public class MarketItemsRefreshFinishedEvent : SoomlaEvent {

        private List<MarketItem> mMarketItems;

        /// <summary>
        /// Without a sender, the base receives null.
        /// </summary>
        public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems) : this(marketItems, null) {}

        public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems, object sender) : base(sender) {
            // Keeps the caller's list reference, so later changes to that list show through
            // getMarketItems.
            mMarketItems = marketItems;
        }

        /// <summary>
        /// Market items which were successfully fetched.
        /// </summary>
        public List<MarketItem> getMarketItems() {
            return mMarketItems;
        }
    }
}
