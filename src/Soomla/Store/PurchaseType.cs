using UnityEngine;

namespace Soomla.Store {
	/// <summary>
	/// This abstract class descibes what every purchase type should contain.
	/// </summary>
	public abstract class PurchaseType {
    
        /// <summary>
        /// Pointer to the VirtualGood associated with this
        /// purchase type.
        /// </summary>
		public PurchasableVirtualItem AssociatedItem;

        /// <summary>
        /// Get the price of the PurchasableVritualItem associated
        /// with this PurchaseType.
        /// </summary>
		public abstract string GetPrice();

        /// <summary>
        /// Peforms the purchase operation for the PurchasableVritualItem which
        /// is connected with this PurchaseType.
        /// </summary>
        /// <param name="payload">
        /// An id which can be used to associate a specific transaction when a
        /// PurchasableVirtualItem can be purchased multiple times.
        /// </param>
        public abstract void Buy(string payload);

        /// <summary>
        /// Decides whether or not you have enough balance to purchase the
        /// PurchasableVirtualItem which is associated with this PurchaseType.
        /// </summary>
        public abstract bool CanAfford();
	}
}
