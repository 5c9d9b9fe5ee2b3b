using UnityEngine;

namespace Soomla.Store {
    /// <summary>
    /// This event is dispatched when restoring past purchases has started.
    /// </summary>
    public class RestoreTransactionsStartedEvent : SoomlaEvent {    
        /// <summary>
        /// The parameterless form passes a null sender to the base.
        /// </summary>
        public RestoreTransactionsStartedEvent() : this(null) {        
        }

        public RestoreTransactionsStartedEvent(object sender) : base(sender) {
        }
    }
}
