using UnityEngine;
using Soomla.Store;

namespace Soomla.Store {
    /// <summary>
    /// This event is dispatched when SoomlaStore is initialized.
    /// 
    /// @see Soomla.Store.SoomlaStore
    /// </summary>
    public class SoomlaStoreInitializedEvent : SoomlaEvent {

        /// <summary>
        /// The parameterless form passes a null sender to the base event.
        /// </summary>
        public SoomlaStoreInitializedEvent() : this(null) {
        }

        public SoomlaStoreInitializedEvent(object sender) : base(sender) {
        }
    }
}
