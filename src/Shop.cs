using UnityEngine;
using UnityEngine.UI;
using BazaarPlugin;

// The coin shop of page 1; Shop2, Shop3 and Shop4 are the same shop on pages 2 to 4.
public class Shop : MonoBehaviour {

    [SerializeField]
    private string StoreKey;
    public GameObject ShopDialog;
    public GameObject CoinShop;
    public Text ShopCoinTXT;
    [SerializeField]
    private GameObject MSGDialog;
    [SerializeField]
    private Text MSGDialogTXT;
    [SerializeField]
    private GameObject MSGDialogBtn;

    void Start () {
        BazaarIAB.init(StoreKey);
    }

    public void ShowShopCoin()
    {
        ShopDialog.SetActive(true);
        CoinShop.SetActive(true);
        ShopCoinTXT.text = PlayerPrefs.GetInt("s1e2l759", 120).ToString();
    }

    // The pack buttons: coin1 to coin4.
    public void BuyCoin(string productId)
    {
        BazaarIAB.purchaseProduct(productId);
    }

    public void SaveCc(int amount, string item)
    {
        PlayerPrefs.SetInt("s1e2l759", PlayerPrefs.GetInt("s1e2l759", 120) + amount);
        Debug.Log(item + ": +" + amount);
    }

    public void UpdateCc()
    {
        int coin = PlayerPrefs.GetInt("s1e2l759", 120);
        ShopCoinTXT.text = coin.ToString();

        GameManagerIntro intro = GetComponent<GameManagerIntro>();
        if (intro != null)
        {
            intro.coin = coin;
            intro.CoinTXT.text = coin.ToString();
        }
        GManagerBoard board = GetComponent<GManagerBoard>();
        if (board != null)
        {
            board.coin = coin;
            board.CoinTXT.text = coin.ToString();
        }
    }

    public void showDialog(string expl, bool showBtn)
    {
        MSGDialog.SetActive(true);
        MSGDialogTXT.text = Fa.faConvert(expl);
        MSGDialogBtn.SetActive(showBtn);
    }

    public void hideDialog()
    {
        MSGDialog.SetActive(false);
    }
}
