/*
 * Builds the Soomla catalogue. Each id constant serves as both the item id and the market product
 * id, the static goods are built once, and GetGoods hands all eight to the store.
 */
using Soomla.Store;

/// <summary>
/// The store assets handed to SoomlaStore.Initialize: every product InAppStoreManager routes by id,
/// all bought through the market. Stars are consumable; the chapter pack and the skins are kept.
/// </summary>
public class InAppStoreAssets : IStoreAssets
{
    /// <summary>
    /// Each id must exactly match the product id set up in the market, because PurchaseWithMarket
    /// is given the same string.
    /// </summary>
    public const string ALLCHAPTER_ID = "allchapter_2500";
    public const string STAR_300_ID = "star_300";
    public const string STAR_1000_ID = "star_1000";
    public const string STAR_1500_ID = "star_1500";
    public const string STAR_2000_ID = "star_2000";
    public const string SKIN_01_ID = "skin_01a";
    public const string SKIN_02_ID = "skin_02";
    public const string SKIN_03_ID = "skin_03";

    /// <summary>
    /// A LifetimeVG is bought once and kept, while a SingleUseVG adds one to its balance per
    /// purchase. The number is the price recorded for the market item.
    /// </summary>
    public static VirtualGood ALLCHAPTER = new LifetimeVG("All Chapters", "Opens every chapter", ALLCHAPTER_ID, new PurchaseWithMarket(ALLCHAPTER_ID, 2.5));
    public static VirtualGood STAR_300 = new SingleUseVG("300 Stars", "300 stars", STAR_300_ID, new PurchaseWithMarket(STAR_300_ID, 0.99));
    public static VirtualGood STAR_1000 = new SingleUseVG("1000 Stars", "1000 stars", STAR_1000_ID, new PurchaseWithMarket(STAR_1000_ID, 2.99));
    public static VirtualGood STAR_1500 = new SingleUseVG("1500 Stars", "1500 stars", STAR_1500_ID, new PurchaseWithMarket(STAR_1500_ID, 3.99));
    public static VirtualGood STAR_2000 = new SingleUseVG("2000 Stars", "2000 stars", STAR_2000_ID, new PurchaseWithMarket(STAR_2000_ID, 4.99));
    public static VirtualGood SKIN_01 = new LifetimeVG("Skin 1", "Character skin 1", SKIN_01_ID, new PurchaseWithMarket(SKIN_01_ID, 0.99));
    public static VirtualGood SKIN_02 = new LifetimeVG("Skin 2", "Character skin 2", SKIN_02_ID, new PurchaseWithMarket(SKIN_02_ID, 0.99));
    public static VirtualGood SKIN_03 = new LifetimeVG("Skin 3", "Character skin 3", SKIN_03_ID, new PurchaseWithMarket(SKIN_03_ID, 0.99));

    /// <summary>
    /// Soomla compares this version with the one it saved, so raise it after changing the goods to
    /// have the stored catalogue replaced.
    /// </summary>
    public int GetVersion()
    {
        return 1;
    }

    public VirtualGood[] GetGoods()
    {
        // A new good must be listed here as well as declared above, or the store never learns of
        // it.
        return new VirtualGood[] { ALLCHAPTER, STAR_300, STAR_1000, STAR_1500, STAR_2000, SKIN_01, SKIN_02, SKIN_03 };
    }
}
