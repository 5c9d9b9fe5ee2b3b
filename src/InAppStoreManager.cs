/*
 * Connects the game to the Soomla store. Two seconds after Start it subscribes to store events and
 * initializes the store if needed. RequestBuy starts one purchase at a time, with onRequest held
 * until a purchase or cancel event. OnMarketPurchase turns the bought item ID into a grant through
 * ChapterManager, StoreManager or ShopManager. RestoreButton shows a two-second loading overlay
 * while Soomla restores transactions.
 */
using Soomla.Store;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InAppStoreManager : MonoBehaviour {

    //등록된 상품
    //- star_300     (300스타)
    //- star_1000    (1000스타)
    //- star_1500    (1500스타)
    //- star_2000    (2000스타)
    //- skin_01a (남쪽 하늘 미컬 캐릭터..)

    public ChapterManager chapterMgr;
    public StoreManager storeMgr;
    public ShopManager shopMgr;
    public GameObject restoreLoading;

    /// <summary>
    /// Used only in the success and cancel log lines.
    /// </summary>
    private string buyID;

    /// <summary>
    /// Stops a second BuyItem call while one purchase is waiting for its purchase or cancel event.
    /// </summary>
    private bool onRequest = false;

    void Start()
    {
        Invoke("StoreInit", 2f);
    }

    private void StoreInit()
    {
        Soomla.Store.StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
        Soomla.Store.StoreEvents.OnMarketPurchase += OnMarketPurchase;
        Soomla.Store.StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;    //구매 취소
        Soomla.Store.StoreEvents.OnRestoreTransactionsStarted += OnRestoreTransactionsStarted;
        Soomla.Store.StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;

        // Initializing only once keeps a later StoreInit call from starting the store again.
        if (!SoomlaStore.Initialized)
        {
            SoomlaStore.Initialize(new InAppStoreAssets());
        }
    }

    public void RequestBuy(string productID)
    {
        if (!onRequest)
        {
            try
            {
                Debug.Log("productID : " + productID);
                onRequest = true;
                buyID = productID;
                // A throw here resets onRequest in the catch, so the player can try again.
                StoreInventory.BuyItem(buyID);
            } catch (System.Exception e)
            {
                onRequest = false;
                Debug.Log("Exception : " + e.Message);                
            }
        }
    }
    
    public void OnSoomlaStoreInitialized()
    {
        SoomlaStore.StartIabServiceInBg();    //Android에서 구매가 잡히게 할라면 StartIabServiceInBg곡 해줘야함
    }

    void OnDestroy()
    {
        SoomlaStore.StopIabServiceInBg();
        Soomla.Store.StoreEvents.OnSoomlaStoreInitialized -= OnSoomlaStoreInitialized;
        Soomla.Store.StoreEvents.OnMarketPurchase -= OnMarketPurchase;
        Soomla.Store.StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;    //구매 취소
    }

    public void OnMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, Dictionary<string, string> payload)
    {
        // Each known ID maps to one grant. An unknown ID grants nothing but still clears onRequest
        // below.
        if (pvi.ItemId == "allchapter_2500")
        {
            chapterMgr.InAppChapterBuy();
        }
        else if (pvi.ItemId == "star_300")
        {
            storeMgr.StarBuy(300);
        }
        else if (pvi.ItemId == "star_1000")
        {
            storeMgr.StarBuy(1000);
        }
        else if (pvi.ItemId == "star_1500")
        {
            storeMgr.StarBuy(1500);
        }
        else if (pvi.ItemId == "star_2000")
        {
            storeMgr.StarBuy(2000);
        }
        else if (pvi.ItemId == "skin_01a")
        {
            shopMgr.InAppBuySkin(1);
        }
        else if (pvi.ItemId == "skin_02")
        {
            shopMgr.InAppBuySkin(2);
        }
        else if (pvi.ItemId == "skin_03")
        {
            shopMgr.InAppBuySkin(3);
        }
        Debug.Log("구매 성공 " + buyID);
        onRequest = false;
    }

    public void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
        Debug.Log("구매 취소 " + buyID);
        onRequest = false;
    }

    public void OnRestoreTransactionsStarted()
    {
    }

    public void OnRestoreTransactionsFinished(bool success)
    {
        if (success)
        {
        }
        else
        {
        }
    }
    
    public void RestoreButton()
    {
        StartCoroutine(RestoreLoading());
        // The overlay hides on its own timer after two seconds, whether or not the restore has
        // finished.
        SoomlaStore.RestoreTransactions();
    }

    IEnumerator RestoreLoading()
    {
        restoreLoading.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        restoreLoading.SetActive(false);
    }

}
