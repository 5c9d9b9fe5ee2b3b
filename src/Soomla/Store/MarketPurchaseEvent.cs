using UnityEngine;
using System.Collections.Generic;

namespace Soomla.Store {
    /// <summary>
    /// This event is dispatched when user purchased a virtual item.
    /// </summary>
    public class MarketPurchaseEvent : SoomlaEvent {
        /// <summary>
        /// A virtual item that was purchased.
        /// </summary>
        public readonly PurchasableVirtualItem PurchasableVirtualItem;

        /// <summary>
        /// An id of the purchase, which pairs this event with the PurchasableVirtualItem.
        /// </summary>
        public readonly string Payload;

        /// <summary>
        /// Extra store data, kept as the given reference. It may be null if the caller passes none.
        /// </summary>
        public readonly Dictionary<string, string> ExtraInfo;

        /// <summary>
        /// Without a sender, the base receives null. The readonly fields cannot be reassigned,
        /// though the dictionary contents can still change.
        /// </summary>
        public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem, string payload, Dictionary<string, string> extraInfo) : this(purchasableVirtualItem, payload, extraInfo, null) {}

        public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem, string payload, Dictionary<string, string> extraInfo, object sender) : base(sender) {
            this.PurchasableVirtualItem = purchasableVirtualItem;
            this.Payload = payload;
            this.ExtraInfo = extraInfo;
        }
    }
}
