using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoardClick : MonoBehaviour
{
    private bool draggingItem = false;
    private bool clicked = false;
    private bool FirstTouch;
    private bool Slot1Full;
    private bool Slot2Full;
    private bool Slot3Full;
    private bool HammerSelected;
    private bool itemIsAnswer;
    public bool MoveToSlot; //اگه مهره داخل اسلاتس در حال جا به جایی باشه
    private Vector3 MoveToTemp;
    private GameObject draggedObject;
    private GameObject SelectedCard;
    private int ThisCategoryID;
    private int CardCountTemp;
    public int LevelMove;
    public int SortLayer = 50;
    private readonly Vector3 TempScale = Vector3.zero;
    public int SlotCapasity;
    private int PianoCounter = 1;
    private Transform LastChildTemp;
    private Transform PreLastChildTemp;
    public Transform FirstParent;
    public Transform SelectedSlot;
    public Transform Slot1;
    public Transform Slot2;
    public Transform Slot3;
    public Transform Slot4;
    public Transform MoveTo;
    public GameObject Pointer;
    [SerializeField] Sprite DefaultSlotSprite;
    [SerializeField] GameObject TrashParent;
    [SerializeField] GameObject SecondParent;
    [SerializeField] GameObject CardRemain;
    [SerializeField] GameObject Huray;
    [SerializeField] GameObject CheckMark;
    [SerializeField] GameObject HammerCard;
    [SerializeField] GameObject HammerOBJ;
    [SerializeField] GameObject HammerAlert;
    [SerializeField] GameObject SlotAlert;
    [SerializeField] Text SlotAlertTXT;
    public TextMesh MoveRemainTXT;
    public TextMesh Slot1CapacityTXT;
    public TextMesh Slot2CapacityTXT;
    public TextMesh Slot3CapacityTXT;
    [SerializeField] AudioClip Piano1;
    [SerializeField] AudioClip Piano2;
    [SerializeField] AudioClip Piano3;
    [SerializeField] AudioClip Piano4;
    [SerializeField] AudioClip Piano5;
    [SerializeField] AudioClip Piano6;
    [SerializeField] AudioClip Piano7;
    [SerializeField] AudioClip CardDragSound;
    [SerializeField] AudioClip CardDropSound;
    [SerializeField] AudioClip HuraySound;
    [SerializeField] AudioClip CheckMarkSound;
    [SerializeField] AudioClip HammerSound;
    [SerializeField] AudioClip HelpSound;

    void Start()
    {
        Pointer.SetActive(false);
    }

    void Update()
    {
        // Drag runs every frame while the button is held. The clicked flag makes one press act
        // once, and DropItem clears it when the button is released.
        if(HasInput)//اگه رسیور تاچ شده باشه
        {
            if (GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().state == EGameState.RUNNING 
                || GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().state == EGameState.FROZEN) //اگه بازی در حالت جدی باشه...  یا در حالت زمان از دست بره جلو
            {
                Drag();
            }
        }
        else if (draggingItem || clicked)
        {
            DropItem();
        }
        if (MoveToSlot) //اگه مهره داخل اسلاتس در حال جا به جایی باشه
        {
            // Eases the card a fixed fraction (7 × deltaTime) of the remaining distance each
            // frame, so it slows as it nears MoveToTemp. MoveToSlot stays true after arrival and
            // is only cleared when a new card is first touched.
            draggedObject.transform.position = Vector2.Lerp(draggedObject.transform.position, this.MoveToTemp, 7 * Time.deltaTime);
        }
    }

    private Vector2 CurrentTouchPosition
    {
        get
        {
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    void Drag()
    {
        Vector2 touchPosWorld2D = CurrentTouchPosition;
        // The ray's direction is the touch point itself and its length is 0.5, so only what lies
        // under the touch is hit. Only the first hit is used below.
        var raycastHit2Ds = Physics2D.RaycastAll(touchPosWorld2D, touchPosWorld2D, 0.5f);
        if (GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().GameRuning)
        {
            if (raycastHit2Ds.Length > 0)
            {
                var hitInfo = raycastHit2Ds[0];
                // Tutorial step counter. Values 2, 4 and 5 show a hint on first touch, and 3 and 4
                // show one after a second touch.
                int cntdesc = PlayerPrefs.GetInt("2Desc98467int00");
                if (hitInfo.transform != null && hitInfo.transform.tag == "Board Card" && HammerSelected && !clicked) // استفاده از چکش :: اگه لمس شده یک مهره و چکش انتخاب شده باشه 
                {
                    itemIsAnswer = false;
                    // Answer cards are matched by name, so card names must be unique across the
                    // board and the answer row.
                    for (int a = 0; a < GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.childCount; a++)//اگه مهره جواب باشه بهش دسترسی رو قطع میکنه
                    {
                        if(hitInfo.transform.name == GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(a).name)
                        {
                            itemIsAnswer = true;
                        }
                    }
                    if (!itemIsAnswer)
                    {
                        FirstTouch = false; //اولین  تاچ
                        Pointer.SetActive(false); //نشانگر فعال/غیر فعال
                        clicked = true; //کلیک/تاچ ناگهانی روی مهره
                        HammerSelected = false; //انتخاب چکش/
                        HammerOBJ.SetActive(true);  //فعال/غیر فعال کردن انیمشن چکش
                        HammerOBJ.transform.position = new Vector2(hitInfo.transform.position.x + 0.7f, hitInfo.transform.position.y); // لاکیشن چکش
                        HammerOBJ.GetComponent<Animator>().SetTrigger("HammerShot"); //اجرای انیمشن
                        hitInfo.transform.gameObject.GetComponent<Animator>().Rebind(); //برداشتن انیمشن های پیشین مهره ها
                        hitInfo.transform.gameObject.GetComponent<Animator>().SetTrigger("CardDestroy"); //اجرای انیمشن
                        GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.HammerSound); //پخش صدای مطلقه چکش
                        HammerAlert.SetActive(false); // فعال/غیر فعال کردن هشدار چکش
                        // The card is moved to the trash only after the animation, in the
                        // coroutine. Until then it is still counted among its slot's children.
                        StartCoroutine(HammerMakeNewParent(hitInfo.transform.gameObject)); //کوروتین لس نابود و جایگزینی مهره با مهرهٔ زباله خانه

                        // Hammer mode had enabled every card. Every card is disabled again and
                        // then only each column's top card is re-enabled.
                        NoCardCollide(Slot1); //
                        NoCardCollide(Slot2); // عدم دسترسی به هر مهره ای در زیر ستون ها
                        NoCardCollide(Slot3); //

                        if (Slot1.childCount > 0)
                            Slot1.GetChild(Slot1.childCount - 1).GetComponent<BoxCollider2D>().enabled = true; //
                        if (Slot2.childCount > 0)
                            Slot2.GetChild(Slot2.childCount - 1).GetComponent<BoxCollider2D>().enabled = true; // فعال سازی درسترسی به بالا ترین مهره در ستون ها
                        if (Slot3.childCount > 0)
                            Slot3.GetChild(Slot3.childCount - 1).GetComponent<BoxCollider2D>().enabled = true; //

                        // The collider is disabled last, after the tops are re-enabled, so the card cannot be picked again
                        // during the one-second destroy animation. A move in that second re-enables each column's
                        // top card, so the card also loses its tag and can be neither picked nor struck again.
                        hitInfo.transform.gameObject.GetComponent<BoxCollider2D>().enabled = false; // قطع دسترسی به خود مهرهٔ خورده شده
                        hitInfo.transform.gameObject.tag = "Untagged";

                        // Free hammer uses are spent before coins. The stored counter is written
                        // every time so the count survives a restart.
                        if (GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerGftCntr > 0) //اگر بونس چکش نامحدود وجود داشته باشه
                        {
                            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerGftCntr -= 1; // یک واحد کم کنه از بونس چکش
                            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerFreeBox.text = Fa.faConvert("رایگان") + GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerGftCntr; // نمایش بونس چکش
                            PlayerPrefs.SetInt("HammerGftCntr89567114", GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerGftCntr); // ذخیره بونس چکش
                            // When the last free use is spent, the display switches from the free
                            // counter to the coin price box.
                            if(GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerGftCntr == 0)//اگه بونس چکش نامحدود < خالی بشه
                            {
                                GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerFreeBox.gameObject.SetActive(false); // باکس نمایش بونس چکش رو غیر فعال کن
                                GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerCoinBox.SetActive(true); // فعال کردن باکس نمایش قیمت چکش
                            }
                        }
                        else if (GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().coin >= 300) //اگر امتیاز ست برای استفاده از چکش کافی بود
                        {
                            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().coin -= 300; // 300 سکه از کاربر کم کن
                            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().CoinTXT.text = GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().coin.ToString(); // نمایش سکه
                            PlayerPrefs.SetInt("s1e2l759", GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().coin); // ذخیره سکه
                        }
                    }
                    else if (itemIsAnswer)
                    {
                        SlotAlertTXT.text = Fa.faConvert("این مهره جواب هست! نمیشه نابودش کرد"); //نمایش پاپاپ هشدار
                        SlotAlert.GetComponent<Animator>().Rebind(); // اجرای انیمشن هشدار برای نمایش پاپاپ
                    }
                }

                else if (hitInfo.transform != null && hitInfo.transform.tag == "Board Card" && !FirstTouch && !clicked) //اگه اولین تاچه
                {
                    // Slot colliders are enabled so an empty column can take the next tap as a
                    // drop target.
                    AllCoillide(); //فعال کردن دسترسی به همه ستون ها
                    if (cntdesc == 2 || cntdesc == 4 || cntdesc == 5)
                    {
                        GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().GameDescGo(); // راهنما
                    }
                    // FirstTouch marks a card as picked up. The next press, on a slot or a top
                    // card, chooses where it goes.
                    FirstTouch = true;
                    clicked = true;
                    MoveToSlot = false; //توقف جابه جایی مهره
                    draggingItem = true;
                    draggedObject = hitInfo.transform.gameObject;
                    draggedObject.GetComponent<Animator>().SetTrigger("CardSelect"); //ایمیشن مهره موقع لمس
                    Pointer.SetActive(true); //نشانگر شمارهٔ لایه ها
                    Pointer.transform.position = new Vector2(hitInfo.transform.position.x, hitInfo.transform.position.y); //جایگاه نشانگر شمارهٔ لایه ها
                    GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(CardDragSound); //صدای موقع لمس مهره
                }
                else if (hitInfo.transform != null && FirstTouch && !clicked) //اگه اولین تاچ نیست ولی بازهم روی مهره زد
                {
                    // Slot colliders are switched off again, and CollideChecker below enables only
                    // the ones whose column is empty.
                    NoCoillide(); //قطع دسترسی به تمامی ستون ها
                    // Tapping the picked card again, or its own column, cancels the move, which is
                    // handled by the else branch.
                    if (hitInfo.transform.name != draggedObject.name && hitInfo.transform.name != draggedObject.transform.parent.gameObject.name) // اگه مهرهٔ مورد کلیک با مهرهٔ انتخاب شده متفاوت بود و ولدین با ستونی که قراره کارت رو داخلش بذاره متفاوت بود
                    {
                        // The target is a slot either by the slot's own name or by the name of its
                        // top card. Columns are tried in the order 1, 2, 3.
                        if ((!Slot1Full && hitInfo.transform.name == "Slot1") || (!Slot1Full && Slot1.childCount > 0 && hitInfo.transform.name == Slot1.GetChild(Slot1.childCount - 1).name)) //اگه ستون پر نیست و مهرهٔ جاری تو ستون 1 قرار داره
                        {
                            FirstTouch = false; //اگه اولین تاچ نبود متوقفش کن
                            clicked = true;
                            MoveToSlot = true; // شروع به حال جابه جایی
                            Pointer.SetActive(false); //نمایش ندادن نشانگر لایه های مهره
                            // Each placed card gets a sorting order one higher than the last, so
                            // the newest card draws above the ones under it.
                            SortLayer += 1; //افزایش مرتب سازی مهره
                            draggedObject.GetComponent<SpriteRenderer>().sortingOrder = SortLayer; //مرتب سازی مهره و لایه نگاری بین
                            // The parent must be changed before ChangeCardPosition and
                            // CheckAnswer, because both read the new child count.
                            draggedObject.transform.SetParent(Slot1); // جایگزینی مهره در داخل ستون 1
                            MoveTo = Slot1; // قراره که مهره به اسلات اول بره
                            ChangeCardPosition(Slot1); 
                            draggedObject.GetComponent<Animator>().Rebind(); //پاک کردن انیمشن مهره امو پاپ
                            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().CheckAnswer(Slot1); 
                            ShowHuray(Slot1);
                            // A column counts as full at exactly SlotCapasity children, and a full
                            // column refuses further cards.
                            if (Slot1.childCount == SlotCapasity) {
                                Slot1Full = true;
                            }
                            // Only a completed move costs a move. A cancelled pick and a hammer
                            // use do not.
                            LevelMove -= 1;

                            MoveRemainTXT.text = LevelMove.ToString(); //تعداد انتقال های باقی مانده

                            // Shown as count/capacity, for example "3/5".
                            Slot1CapacityTXT.text = Slot1.childCount.ToString() + "/" + SlotCapasity; //ظرفیت باقی مانده از اسلات ها
                            Slot2CapacityTXT.text = Slot2.childCount.ToString() + "/" + SlotCapasity;
                            Slot3CapacityTXT.text = Slot3.childCount.ToString() + "/" + SlotCapasity;

                            PlayPiano(); //تابع پخش صدای پشت سر هم برای اسلات ها 
                        }
                        else if ((!Slot2Full && hitInfo.transform.name == "Slot2") || (!Slot2Full && Slot2.childCount > 0 && hitInfo.transform.name == Slot2.GetChild(Slot2.childCount - 1).name))
                        {
                            FirstTouch = false;
                            clicked = true;
                            MoveToSlot = true;
                            Pointer.SetActive(false);
                            SortLayer += 1;
                            draggedObject.GetComponent<SpriteRenderer>().sortingOrder = SortLayer;
                            draggedObject.transform.SetParent(Slot2);
                            MoveTo = Slot2;
                            ChangeCardPosition(Slot2);
                            draggedObject.GetComponent<Animator>().Rebind();
                            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().CheckAnswer(Slot2);
                            ShowHuray(Slot2);
                            if (Slot2.childCount == SlotCapasity)
                            {
                                Slot2Full = true;
                            }
                            LevelMove -= 1;

                            MoveRemainTXT.text = LevelMove.ToString();

                            Slot1CapacityTXT.text = Slot1.childCount.ToString() + "/" + SlotCapasity;
                            Slot2CapacityTXT.text = Slot2.childCount.ToString() + "/" + SlotCapasity;
                            Slot3CapacityTXT.text = Slot3.childCount.ToString() + "/" + SlotCapasity;
                            PlayPiano();
                        }
                        else if ((!Slot3Full && hitInfo.transform.name == "Slot3")|| (!Slot3Full && Slot3.childCount > 0 && hitInfo.transform.name == Slot3.GetChild(Slot3.childCount - 1).name))
                        {
                            FirstTouch = false;
                            clicked = true;
                            MoveToSlot = true;
                            Pointer.SetActive(false);
                            SortLayer += 1;
                            draggedObject.GetComponent<SpriteRenderer>().sortingOrder = SortLayer;
                            draggedObject.transform.SetParent(Slot3);
                            MoveTo = Slot3;
                            ChangeCardPosition(Slot3);
                            draggedObject.GetComponent<Animator>().Rebind();
                            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().CheckAnswer(Slot3);
                            ShowHuray(Slot3);
                            if (Slot3.childCount == SlotCapasity)
                            {
                                Slot3Full = true;
                            }
                            LevelMove -= 1;

                            MoveRemainTXT.text = LevelMove.ToString();

                            Slot1CapacityTXT.text = Slot1.childCount.ToString() + "/" + SlotCapasity;
                            Slot2CapacityTXT.text = Slot2.childCount.ToString() + "/" + SlotCapasity;
                            Slot3CapacityTXT.text = Slot3.childCount.ToString() + "/" + SlotCapasity;
                            PlayPiano();
                        }
                        else if (Slot1Full || Slot2Full || Slot3Full)
                        {
                            SlotAlertTXT.text = Fa.faConvert("این ستون پر شده! برای استفاده خالیش کن");
                            SlotAlert.GetComponent<Animator>().Rebind();
                        }
                        Debug.Log("LevelMove:" + LevelMove);
                    }
                    else
                    {
                        // Cancel branch. The card stays where it was and no move is spent.
                        FirstTouch = false;
                        clicked = true;
                        Pointer.SetActive(false);
                        draggedObject.GetComponent<Animator>().Rebind();

                        Slot1CapacityTXT.text = Slot1.childCount.ToString() + "/" + SlotCapasity;
                        Slot2CapacityTXT.text = Slot2.childCount.ToString() + "/" + SlotCapasity;
                        Slot3CapacityTXT.text = Slot3.childCount.ToString() + "/" + SlotCapasity;
                        GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(CardDropSound);
                    }
                    if (cntdesc == 3 || cntdesc == 4)
                    {
                        GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().GameDescGo();
                    }
                    // A column can drop below capacity when a card leaves it or is hammered, so
                    // the full flags are recomputed after every second touch.
                    if (Slot1.childCount < this.SlotCapasity)
                    {
                        Slot1Full = false;
                    }
                    if (Slot2.childCount < this.SlotCapasity)
                    {
                        Slot2Full = false;
                    }
                    if (Slot3.childCount < this.SlotCapasity)
                    {
                        Slot3Full = false;
                    }
                    // After each move, only the top card of each column stays clickable.
                    CollideChecker(Slot1);
                    CollideChecker(Slot2);
                    CollideChecker(Slot3);
                }
                if (hitInfo.transform != null && hitInfo.transform.name == "HammerCard" && !HammerSelected && !clicked) //اگه روی چکش زده با
                {
                    itemIsAnswer = false;
                    // With no free uses and fewer than 300 coins, the shop opens instead of
                    // entering hammer mode.
                    if (GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().HammerGftCntr == 0 && GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().coin < 300) 
                    {
                        GameObject.Find("GManagerBoard").GetComponent<Shop3>().ShowShopCoin(); // اگرچکش بونس نامحدودی نداشتی و سکه کافی نداشتی در صورت خرید به فروش گاه هدایتت می کنه
                    }
                    else // در غیر این صورت (یعنی هر دوتا حالت اول نباشه)
                    {
                        // Hammer mode enables every card in every column, so any card, not just
                        // the top one, can be struck.
                        HammerSelected = true; //پذیرفتن اسفتاده از چکش
                        clicked = true;
                        HammerAlert.SetActive(true); 
                        GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.HelpSound); //پخش صدای پیشنهاد استفاده از چکش

                        AllCardCollide(Slot1);
                        AllCardCollide(Slot2);
                        AllCardCollide(Slot3);
                    }
                }
                // Runs after every handled press, so a level can end on the move that brings
                // LevelMove to zero.
                GameStatus();
            }
        }
    }

    private bool HasInput
    {
        get
        {
            return Input.GetMouseButton(0);
        }
    }

    void DropItem()
    {
        if (clicked) //اگه کلیک شده رها بشه
        {
            clicked = false;
        }
        if (draggingItem)//اگه دراگ اون اویجکت شده
        {
            draggingItem = false;
        }
    }

    /// <summary>
    /// Waits one second so the destroy animation finishes before the card leaves its column.
    /// Colliders are then recomputed for the new top cards.
    /// </summary>
    IEnumerator HammerMakeNewParent(GameObject ThisCard)
    {
        yield return new WaitForSeconds(1f);

        // worldPositionStays is false, so the card takes its local position under the trash
        // parent.
        ThisCard.transform.SetParent(TrashParent.transform, false); //قرار بگیره مهرهٔ زباله خونی به جای این مورد
        ThisCard.GetComponent<Animator>().Rebind(); //انیمشن های قبلی مهره ها پاک بشن
        CollideChecker(Slot1);
        CollideChecker(Slot2);
        CollideChecker(Slot3);
    }

    /// <summary>
    /// Plays a rising note per move. At 7 the counter is set to 1 and then incremented, so after
    /// the first run the order is 2 to 7 repeating, for example 1,2,…,7,2,3,….
    /// </summary>
    void PlayPiano()//صدای پشت سر هم
    {
        if (PianoCounter == 1)
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.Piano1);
        }
        else if (PianoCounter == 2)
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.Piano2);
        }
        else if (PianoCounter == 3)
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.Piano3);
        }
        else if (PianoCounter == 4)
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.Piano4);
        }
        else if (PianoCounter == 5)
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.Piano5);
        }
        else if (PianoCounter == 6)
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.Piano6);
        }
        else if (PianoCounter == 7)
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.Piano7);
            PianoCounter = 1;
        }
        PianoCounter += 1;
    }

    void GameStatus()// برای زمانی که بازی با تعداد انتقال کامل میشه(نه با چیدن صحیح) و باخت در نظر گرفته میشه
    {
        // Requires LevelMove to hit exactly zero without a win already recorded. Reaching zero
        // ends the game as a loss.
        if(LevelMove == 0 && !GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().FinishedWin) //بدون درستی در نصب مهره ها در تمامی ستون ها
        {
            GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().GameFinished();
        }
    }

    void ShowHuray(Transform Parent)
    {
        // A column taller than the answer row cannot match, and this guard also keeps
        // GetChild(childCount - 1) below within the answer row.
        if (Parent.childCount <= GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.childCount)
        {
            // A card placed at height n (n > 1) is correct when it equals answer card n - 1 and
            // the column is SelectedSlot, the one holding the first answer card at its bottom.
            if (draggedObject.name != Parent.GetChild(0).name && (draggedObject.name == GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(Parent.childCount - 1).name))
            {
                if (SelectedSlot == Parent)
                {
                    draggedObject.GetComponent<Animator>().SetTrigger("CardCorrect"); // اجرای انیمیشن مهره در حالت درصت بودن
                    GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(Parent.childCount - 1).GetComponent<Animator>().SetTrigger("CardGreen"); //اجرای انیمیشن چک مارک
                    CheckMarkCorrect(GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(Parent.childCount - 1)); //تابع اختصاصی چک مارک
                    Invoke("CheckMarkHide", 3);
                    Huray.GetComponent<Animator>().SetTrigger("Hurayyy"); //اجرای انیمیشن آفرین
                    GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.HuraySound); //پخش صدای آفرین
                    SelectedSlot = Parent;
                    Debug.Log("SelectedSlot:" + SelectedSlot);
                }
            }
            else if (draggedObject.name == Parent.GetChild(0).name && Parent.GetChild(0).name == GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(0).name)
            {
                Debug.Log("1111111111this is First111111111111");
                draggedObject.GetComponent<Animator>().SetTrigger("CardCorrect"); // اجرای انیمیشن مهره در حالت درصت بودن
                GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(Parent.childCount - 1).GetComponent<Animator>().SetTrigger("CardGreen"); //اجرای انیمیشن چک مارک
                CheckMarkCorrect(GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(Parent.childCount - 1)); //تابع اختصاصی چک مارک
                Invoke("CheckMarkHide", 3);
                Huray.GetComponent<Animator>().SetTrigger("Hurayyy"); //اجرای انیمیشن آفرین
                GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.HuraySound); //پخش صدای آفرین
                SelectedSlot = Parent;
                Debug.Log("SelectedSlot:" + SelectedSlot);
            }
            else if (SelectedSlot == Parent && draggedObject.name != GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(Parent.childCount - 1).name)
            {
                GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(Parent.childCount - 1).GetComponent<Animator>().Rebind(); //پاک کردن ایمیشن های قبلی مهره ها
            }
        }
    }

    /// <summary>
    /// The loop leaves the value for the last index, so the target is the top position. For
    /// example, with 3 children y = slot y + 2 × 0.7 + 0.4 = slot y + 1.8.
    /// </summary>
    void ChangeCardPosition(Transform Slot)// محاسبه جایگاه مقصد مهره داخل اسلات
    {
        for (int a = 0; a < Slot.childCount; a++)
        {
            MoveToTemp = new Vector2(MoveTo.position.x, MoveTo.position.y + ((a * 0.7f) + 0.4f));
        }
    }

    /// <summary>
    /// Only the top card of a non-empty column is clickable, and the slot itself is then not a drop
    /// target. An empty column enables its own collider so cards can be dropped on it.
    /// </summary>
    void CollideChecker(Transform Parent) // چک کردن دسترسی مهره ها (اسلاتس)
    {
        if (Parent.childCount > 0) //اگه داخل اون اسلاتس بیشتر از صفر تا مهره مرار داشت
        {
            for (int i = 0; i < Parent.childCount; i++)
            {
                Parent.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
            }
            Parent.GetComponent<BoxCollider2D>().enabled = false;
            Parent.GetChild(Parent.childCount - 1).GetComponent<BoxCollider2D>().enabled = true;
        }
        else if (Parent.childCount == 0)
        {
            Parent.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    void AllCoillide() // فعال سازی تمامی اسلات ها
    {
        Slot1.GetComponent<BoxCollider2D>().enabled = true;
        Slot2.GetComponent<BoxCollider2D>().enabled = true;
        Slot3.GetComponent<BoxCollider2D>().enabled = true;
    }
    void NoCoillide() //  قطع دسترسی به تمامی ستون ها
    {
        Slot1.GetComponent<BoxCollider2D>().enabled = false;
        Slot2.GetComponent<BoxCollider2D>().enabled = false;
        Slot3.GetComponent<BoxCollider2D>().enabled = false;
    }

    void AllCardCollide(Transform Slot) // فعال کردن دسترسی به تمامی مهره ها استفاده از چکش
    {
        for (int i = 0; i < Slot.childCount; i++)
        {
            Slot.GetChild(i).GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    void NoCardCollide(Transform Slot) //عدم دسترسی به هر مهره ای در استفاده از چکش
    {
        for (int i = 0; i < Slot.childCount; i++)
        {
            Slot.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    void CheckMarkCorrect(Transform ThisCard) // فعال سازی تیک و تابع صدای تیک
    {
        CheckMark.SetActive(true);
        CheckMark.transform.position = ThisCard.transform.position;
        GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().PlaySound(this.CheckMarkSound);
    }

    /// <summary>
    /// Picks the column whose bottom card equals the first answer card. It calls GetChild(0) on
    /// each column it checks, so those columns must not be empty.
    /// </summary>
    public void CheckAutoCorrect() // تعیین ستونی که اولین مهرهٔ جواب در پایینش قرار داره
    {
        if (Slot1.GetChild(0).name == GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(0).name)
        {
            SelectedSlot = Slot1;
        }
        else if (Slot2.GetChild(0).name == GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(0).name)
        {
            SelectedSlot = Slot2;
        }
        else if (Slot3.GetChild(0).name == GameObject.Find("GManagerBoard").GetComponent<GManagerBoard>().AnswerCardsOBJ.transform.GetChild(0).name)
        {
            SelectedSlot = Slot3;
        }
    }
    void CheckMarkHide()
    {
        CheckMark.SetActive(false);
    }

    /// <summary>
    /// Capacity setters for other callers. They change SlotCapasity only, not the full flags or the
    /// capacity texts.
    /// </summary>
    public void ChangeSlotCapasity5()
    {
        SlotCapasity = 5;
    }

    public void ChangeSlotCapasity8()
    {
        SlotCapasity = 8;
    }

    public void ChangeSlotCapasity11()
    {
        SlotCapasity = 11;
    }
    public void ChangeSlotCapasity12()
    {
        SlotCapasity = 12;
    }
}
