/*
 * Receives Bazaar in-app billing events and routes their results to one of four shop components on
 * gmmngr, chosen by page (1 to 4; any other value routes nowhere). A successful purchase is
 * consumed at once. Coins are credited only after that consumption succeeds, and the page's shop
 * is refreshed afterwards. Handlers are attached in OnEnable and detached in OnDisable, so only an
 * enabled listener reacts.
 */
using UnityEngine;
using BazaarPlugin;
using System.Collections.Generic;

public class ListenerScpt : MonoBehaviour {

    [SerializeField]
    GameObject gmmngr;

    /// <summary>
    /// Selects the target shop: 1 is Shop, 2 Shop2, 3 Shop3 and 4 Shop4, each of which gmmngr must
    /// carry.
    /// </summary>
    public int page;

    /// <summary>
    /// The events are static, so every handler added here must be removed in OnDisable; otherwise a
    /// disabled or destroyed listener would still be called, and re-enabling would attach the
    /// handlers twice.
    /// </summary>
    void OnEnable()
    {
        // Listen to all billing events
        IABEventManager.billingSupportedEvent += billingSupportedEvent;
        IABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        IABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        IABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        IABEventManager.querySkuDetailsSucceededEvent += querySkuDetailsSucceededEvent;
        IABEventManager.querySkuDetailsFailedEvent += querySkuDetailsFailedEvent;
        IABEventManager.queryPurchasesSucceededEvent += queryPurchasesSucceededEvent;
        IABEventManager.queryPurchasesFailedEvent += queryPurchasesFailedEvent;
        IABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        IABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        IABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        IABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    void OnDisable()
    {
        // Remove all event handlers
        IABEventManager.billingSupportedEvent -= billingSupportedEvent;
        IABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        IABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        IABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        IABEventManager.querySkuDetailsSucceededEvent -= querySkuDetailsSucceededEvent;
        IABEventManager.querySkuDetailsFailedEvent -= querySkuDetailsFailedEvent;
        IABEventManager.queryPurchasesSucceededEvent -= queryPurchasesSucceededEvent;
        IABEventManager.queryPurchasesFailedEvent -= queryPurchasesFailedEvent;
        IABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        IABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        IABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        IABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }


    /// <summary>
    /// Billing is available, so the page's shop dialog is closed.
    /// </summary>
    void billingSupportedEvent()
    {
        hideDialog();
    }


    void billingNotSupportedEvent(string error)
    {

    }


    void queryInventorySucceededEvent(List<BazaarPurchase> purchases, List<BazaarSkuInfo> skus)
    {

    }


    void queryInventoryFailedEvent(string error)
    {

    }


    void querySkuDetailsSucceededEvent(List<BazaarSkuInfo> skus)
    {

    }


    void querySkuDetailsFailedEvent(string error)
    {

    }


    void queryPurchasesSucceededEvent(List<BazaarPurchase> purchases)
    {
        
    }


    void queryPurchasesFailedEvent(string error)
    {

    }




    /// <summary>
    /// Consuming right away lets the same product be bought again. The dialog is shown without its
    /// button, so the player waits for the consume result, whose dialogs do show one.
    /// </summary>
    void purchaseSucceededEvent(BazaarPurchase purchase)
    {
        BazaarIAB.consumeProduct(purchase.ProductId);
        showDialog("خرید موفقیت آمیز بود.\nبرای دریافت سکه کمی صبر کنید", false);
    }


    void purchaseFailedEvent(string error)
    {
        showDialog("خرید تکمیل نشد...", true);
    }


    /// <summary>
    /// Credits by product id: coin1 gives 5500, coin2 12500, coin3 25000 and coin4 54000, each
    /// passed to SaveCc of the page's shop along with its matching item tag. An unknown id credits
    /// nothing and shows no dialog, but the refresh below still runs.
    /// </summary>
    void consumePurchaseSucceededEvent(BazaarPurchase purchase)
    {
       
        if (purchase.ProductId == "coin1")
        {
            if (page == 1)
            {
                gmmngr.GetComponent<Shop>().SaveCc(5500, "itemPk1");
            }
            else if (page == 2)
            {
                gmmngr.GetComponent<Shop2>().SaveCc(5500, "itemPk1");
            }
            else if (page == 3)
            {
                gmmngr.GetComponent<Shop3>().SaveCc(5500, "itemPk1");
            }
            else if (page == 4)
            {
                gmmngr.GetComponent<Shop4>().SaveCc(5500, "itemPk1");
            }
            showDialog("+5500 سکه اضافه شد", true);
        }
        else if (purchase.ProductId == "coin2")
        {
            if (page == 1)
            {
                gmmngr.GetComponent<Shop>().SaveCc(12500, "itemPk2");
            }
            else if (page == 2)
            {
                gmmngr.GetComponent<Shop2>().SaveCc(12500, "itemPk2");
            }
            else if (page == 3)
            {
                gmmngr.GetComponent<Shop3>().SaveCc(12500, "itemPk2");
            }
            else if (page == 4)
            {
                gmmngr.GetComponent<Shop4>().SaveCc(12500, "itemPk2");
            }
            showDialog("+12500 سکه اضافه شد", true);
        }
        else if (purchase.ProductId == "coin3")
        {
            if (page == 1)
            {
                gmmngr.GetComponent<Shop>().SaveCc(25000, "itemPk3");
            }
            else if (page == 2)
            {
                gmmngr.GetComponent<Shop2>().SaveCc(25000, "itemPk3");
            }
            else if (page == 3)
            {
                gmmngr.GetComponent<Shop3>().SaveCc(25000, "itemPk3");
            }
            else if (page == 4)
            {
                gmmngr.GetComponent<Shop4>().SaveCc(25000, "itemPk3");
            }
            showDialog("+25000 سکه اضافه شد", true);
        }
        else if (purchase.ProductId == "coin4")
        {
            if (page == 1)
            {
                gmmngr.GetComponent<Shop>().SaveCc(54000, "itemPk4");
            }
            else if (page == 2)
            {
                gmmngr.GetComponent<Shop2>().SaveCc(54000, "itemPk4");
            }
            else if (page == 3)
            {
                gmmngr.GetComponent<Shop3>().SaveCc(54000, "itemPk4");
            }
            else if (page == 4)
            {
                gmmngr.GetComponent<Shop4>().SaveCc(54000, "itemPk4");
            }
            showDialog("+54000 سکه اضافه شد", true);
        }

        // The refresh runs after every successful consume, after any credit above has been saved.
        if (page == 1)
        {
            gmmngr.GetComponent<Shop>().UpdateCc();
        }
        else if (page == 2)
        {
            gmmngr.GetComponent<Shop2>().UpdateCc();
        }
        else if (page == 3)
        {
            gmmngr.GetComponent<Shop3>().UpdateCc();
        }
        else if (page == 4)
        {
            gmmngr.GetComponent<Shop4>().UpdateCc();
        }
    }


    /// <summary>
    /// Consumption failed, so no coins were credited; this dialog shows its button.
    /// </summary>
    void consumePurchaseFailedEvent(string error)
    {
        showDialog("مشکل در تکمیل عملیات خرید...\nلطفا بازی را ببندید و دوباره\nباز کنید تا سکه اضافه شود", true);
    }

    /// <summary>
    /// Same page dispatch as the credit code; with a page outside 1 to 4 nothing is hidden.
    /// </summary>
    void hideDialog()
    {
        if (page == 1)
        {
            gmmngr.GetComponent<Shop>().hideDialog();
        }
        else if (page == 2)
        {
            gmmngr.GetComponent<Shop2>().hideDialog();
        }
        else if (page == 3)
        {
            gmmngr.GetComponent<Shop3>().hideDialog();
        }
        else if (page == 4)
        {
            gmmngr.GetComponent<Shop4>().hideDialog();
        }
    }

    /// <summary>
    /// Passes the text and button flag to the page's shop; with a page outside 1 to 4 nothing is
    /// shown.
    /// </summary>
    void showDialog(string expl, bool showBtn)
    {
        if (page == 1)
        {
            gmmngr.GetComponent<Shop>().showDialog(expl, showBtn);
        }
        else if (page == 2)
        {
            gmmngr.GetComponent<Shop2>().showDialog(expl, showBtn);
        }
        else if (page == 3)
        {
            gmmngr.GetComponent<Shop3>().showDialog(expl, showBtn);
        }
        else if (page == 4)
        {
            gmmngr.GetComponent<Shop4>().showDialog(expl, showBtn);
        }
    }
}
