using UnityEngine;

namespace Soomla.Store {
    /// <summary>
    /// This event is dispatched when a refresh of marketplace items has started.
    /// </summary>
    public class MarketItemsRefreshStartedEvent : SoomlaEvent {

        /// <summary>
        /// The parameterless form passes a null sender to the base.
        /// </summary>
        public MarketItemsRefreshStartedEvent() : this(null) {
        }

        public MarketItemsRefreshStartedEvent(object sender) : base(sender) {
        }
    }
}
