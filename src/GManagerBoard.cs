using UnityEngine;
using UnityEngine.UI;

public class GManagerBoard : MonoBehaviour {

    public EGameState state;
    public bool GameRuning;
    public bool FinishedWin;
    public int coin;
    public int HammerGftCntr;
    private int whichDesc;
    public Text CoinTXT;
    public Text HammerFreeBox;
    public GameObject HammerCoinBox;
    public GameObject AnswerCardsOBJ;
    [SerializeField]
    private BoardClick boardClick;
    [SerializeField]
    private GameObject WinPanel;
    [SerializeField]
    private GameObject LosePanel;
    [SerializeField]
    private GameObject DialogDesc;
    private AudioSource audSource;

    // Use this for initialization
    void Start () {

        audSource = GetComponent<AudioSource>();

        coin = PlayerPrefs.GetInt("s1e2l759", 120);
        CoinTXT.text = coin.ToString();

        HammerGftCntr = PlayerPrefs.GetInt("HammerGftCntr89567114", 0);
        HammerFreeBox.text = Fa.faConvert("رایگان") + HammerGftCntr;
        HammerFreeBox.gameObject.SetActive(HammerGftCntr > 0);
        HammerCoinBox.SetActive(HammerGftCntr == 0);

        state = EGameState.RUNNING;
        GameRuning = true;
        boardClick.CheckAutoCorrect();
        GameDescGo();
    }

    public void CheckAnswer(Transform slot)
    {
        if (slot.childCount != AnswerCardsOBJ.transform.childCount)
        {
            return;
        }
        for (int a = 0; a < slot.childCount; a++)
        {
            if (slot.GetChild(a).name != AnswerCardsOBJ.transform.GetChild(a).name)
            {
                return;
            }
        }
        FinishedWin = true;
        GameFinished();
    }

    public void GameFinished()
    {
        GameRuning = false;
        WinPanel.SetActive(FinishedWin);
        LosePanel.SetActive(!FinishedWin);
    }

    // The tutorial dialog's children are its hints, one a step.
    public void GameDescGo()
    {
        whichDesc = PlayerPrefs.GetInt("2Desc98467int00", 0);

        if (whichDesc < DialogDesc.transform.childCount)
        {
            DialogDesc.SetActive(true);
            for (int a = 0; a < DialogDesc.transform.childCount; a++)
            {
                DialogDesc.transform.GetChild(a).gameObject.SetActive(a == whichDesc);
            }
            whichDesc += 1;
            PlayerPrefs.SetInt("2Desc98467int00", whichDesc);
        }
        else
        {
            DialogDesc.SetActive(false);
        }
        Debug.Log(whichDesc);
    }

    public void PlaySound(AudioClip soundClip)
    {
        audSource.PlayOneShot(soundClip);
    }
}
