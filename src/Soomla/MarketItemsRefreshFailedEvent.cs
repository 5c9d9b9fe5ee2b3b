using UnityEngine;

namespace Soomla {
    /// <summary>
    /// This event is dispatched when a refresh of marketplace items has failed.
    /// </summary>
    public class MarketItemsRefreshFailedEvent : SoomlaEvent {

        /// <summary>
        /// Holds the message passed to the constructor, unchanged.
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// Without a sender, the base receives null.
        /// </summary>
        public MarketItemsRefreshFailedEvent(string errorMessage) : this(errorMessage, null) {}

        public MarketItemsRefreshFailedEvent(string errorMessage, object sender) : base(sender) {
            this.ErrorMessage = errorMessage;
        }
    }
}
