/*
 * Runs the dressing step: the chosen garment drops onto the customer, then the player adds, drags
 * and deletes accessories before the result is saved and paid for. Start reads the order flags and
 * pattern/cloth ids from Reg, loads the garment sprites and clears the saved accessory grid.
 * dropItem leads through afterDrop to showBar, which opens the accessory bar. accList and accCount
 * are shared state: slot 0 is always the dropped garment copy (item2) and the other slots are
 * added accessories. goNextScene writes accList into Reg.accProperties and then computes the
 * reward from that grid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WearingScript : MonoBehaviour
{
    /// <summary>
    /// Number of occupied slots in accList, including the garment copy; capped at 4 by addAcc.
    /// </summary>
    private int accCount;
    public CustomerScript chara;
    public GameObject item;
    public GameObject item2;
    public SpriteRenderer cloth;
    public SpriteRenderer clothAcc;
    public SpriteRenderer cloth2;
    public SpriteRenderer clothAcc2;
    public GameObject accContainer;
    public ControlBar accBar;
    public GameObject buble;
    public GameObject bar;
    public GameObject scroll;
    public NextButton btnNext;
    public List<GameObject> accList = new List<GameObject>();
    private GameObject accItem;
    public Text myMoney;
    private ShopScript shop;
    public GameObject canvas;

    public OptionBar accScroll;
    GameObject glitter;

    void Start()
    {
        // Reg.order wins when both flags are set; 0 means no order is active.
        int orderCase = 0;
        if (Reg.order == true)
        {
            orderCase = 1;
        }
        else if (Reg.order2 == true)
        {
            orderCase = 2;
        }

        chara.setChara(false, orderCase);
        scroll.GetComponent<Scrollbar>().value = 0;
        setItem();
        checkMoney();
        resetData();
        itemSmall();
    }
    void resetData()
    {
        // Four rows match the four slots allowed by accCount, and five columns hold type, x, y,
        // scale and rotation. Row 0 keeps type 0 because getAccProperties never writes that column
        // for the garment slot.
        for(int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                Reg.accProperties[i, j] = 0;
            }
        }
    }

    //function for membuat animasi pakaian acc membesar dan mengecil
    private void itemSmall()
    {
        // itemSmall and itemBig call each other on completion, so the pulse loops with no end;
        // nothing here stops it.
        LeanTween.scale(item, new Vector3(0.9f, 0.9f), 0.5f).setOnComplete(itemBig);
    }
    private void itemBig()
    {
        LeanTween.scale(item, new Vector3(1f, 1f), 0.5f).setOnComplete(itemSmall);
    }

    void Update()
    {
       
    }

    public void setItem()
    {
        cloth.sprite = Resources.Load<Sprite>("Cloth/Round/ClothRound_" + Reg.idPola + "_" + Reg.idCloth);
        clothAcc.sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.idPola);

        cloth2.sprite = Resources.Load<Sprite>("Cloth/Round/ClothRound_" + Reg.idPola + "_" + Reg.idCloth);
        clothAcc2.sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.idPola);

        // item2 uses the same sprites as item but starts hidden at half scale, ready for afterDrop
        // to grow it to 0.8.
        LeanTween.scale(item2, new Vector3(0.5f, 0.5f), 0f);
        item2.SetActive(false);
    }

    //function untuk menge-drop pakaian
    public void dropItem()
    {
        LeanTween.moveLocal(item, new Vector3(0.3f, 1), 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(afterDrop);
    }

    void afterDrop()
    {
        // Only the first drop turns the garment into slot 0; later drops move item but change
        // nothing else.
        if(accCount == 0)
        {
            Soundmanager.instance.playSFX("sfx_cartoon2");
            item.SetActive(false);
            item2.SetActive(true);
            accList.Add(item2);
            accCount++;
            LeanTween.scale(item2, new Vector3(0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(showBar);
        }
    }

    //function untuk menampilkan bar acc yang bisa dipilih
    void showBar()
    {
        Soundmanager.instance.playSFX("sfx_wuz");
        showGlitter(6.8f, -3.5f);
        btnNext.showButton();

        LeanTween.moveLocalX(bar, -170, 0.5f).setEase(LeanTweenType.easeOutBack);

        // Animates the scrollbar from its current value to 1 over one second, with scrollReset
        // applying each step.
        LeanTween.value(scroll, scrollReset, scroll.GetComponent<Scrollbar>().value, 1f, 1f);
    }

    void scrollReset(float val)
    {
        scroll.GetComponent<Scrollbar>().value = val;
    }

    public void startDragAcc(GameObject acc)
    {
        // Every item becomes a trigger except the one being dragged, so only that one collides
        // normally.
        for (int i = 0; i < accList.Count; i++)
        {
            accList[i].GetComponent<Collider2D>().isTrigger = true;
        }
        acc.GetComponent<Collider2D>().isTrigger = false;
        accBar.gameObject.SetActive(true);
        accBar.setItem(acc);

        // The garment copy cannot be deleted; only added accessories get the delete button.
        if(acc == item2)
            accBar.btnDelete.SetActive(false);
        else
            accBar.btnDelete.SetActive(true);
    }

    /// <summary>
    /// idAcc is 1-based, so row idAcc-1 of Reg.accStorage is used: column 0 equal to 1 means owned,
    /// and column 1 is compared with Reg.myMoney as the price.
    /// </summary>
    public void addAcc(int idAcc)
    {
        // With the garment in slot 0, a cap of 4 leaves room for three accessories.
        if (accCount < 4)
        {
            if(Reg.accStorage[idAcc-1, 0] == 1)
            {
                Soundmanager.instance.playSFX("sfx_cartoon2");
                accItem = Instantiate(Resources.Load<GameObject>("Cloth/OtherAcc/Acc"));
                accItem.transform.SetParent(accContainer.transform);
                accItem.transform.localScale = new Vector3(1, 1, 1);
                accItem.transform.localPosition = new Vector3(0, 3);
                accItem.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cloth/OtherAcc/Acc " + idAcc);         

                // idAcc stores the list index at creation; it is not renumbered when an earlier
                // item is removed, so deleting looks the item up in accList instead.
                accItem.GetComponent<AccItem>().idAcc = accCount;
                accItem.GetComponent<AccItem>().idType = idAcc;            
                accList.Add(accItem);

                accCount++;
            }
            else
            {
                // An unowned accessory the player cannot afford does nothing: no sound, no shop.
                if (Reg.myMoney >= Reg.accStorage[idAcc - 1, 1])
                {
                    Soundmanager.instance.playSFX("sfx_button");
                    showShop();
                }
            }
            
        }
        else
        {
            Soundmanager.instance.playSFX("sfx_sad");
            LeanTween.scale(buble, new Vector3(1, 1), 0.5f).setEase(LeanTweenType.easeOutBack);
            StartCoroutine(bubleShow());
        }
    }

    /// <summary>
    /// idDrag is taken as an index into accList; after removal, later items shift down by one.
    /// </summary>
    public void revAcc(int idDrag)
    {
        accCount--;
        Destroy(accList[idDrag]);
        accList.Remove(accList[idDrag]);
    }

    /// <summary>
    /// Continues the pop started in addAcc: it shrinks a little, grows back, then scales to zero to
    /// hide.
    /// </summary>
    IEnumerator bubleShow()
    {
        yield return new WaitForSeconds(0.5f);
        LeanTween.scale(buble, new Vector3(0.9f, 0.9f), 0.5f);

        yield return new WaitForSeconds(0.3f);
        LeanTween.scale(buble, new Vector3(1, 1), 0.5f);

        yield return new WaitForSeconds(0.3f);
        LeanTween.scale(buble, new Vector3(0, 0), 0.5f);

    }

    //function untuk pindah scene
    public void goNextScene()
    {
        Soundmanager.instance.playSFX("sfx_button");
        // This has to run before payTheMoney, which reads the type column that this call fills.
        getAccProperties();
        payTheMoney();
        SceneSwitchR.To("LobyScene", false);
    }

    //function untuk get acc properties lalu menyimpan ke register
    void getAccProperties()
    {
        // Row i follows list order. The scale is taken from x only, and rotation is the world z
        // angle, not the local one.
        for(int i = 0; i < accList.Count; i++)
        {
            Reg.accProperties[i, 1] = accList[i].transform.localPosition.x;
            Reg.accProperties[i, 2] = accList[i].transform.localPosition.y;

            Reg.accProperties[i, 3] = accList[i].transform.localScale.x;
            Reg.accProperties[i, 4] = accList[i].transform.eulerAngles.z;
           
            if (i > 0){
                Reg.accProperties[i, 0] = accList[i].GetComponent<AccItem>().idType;
            }
        }
    }

    //function untuk menghitung berapa  banyak money yang didapat sesuai dengan pola, acc dan pakaian yang dipilih
    void payTheMoney()
    {
        Reg.plusMoney = 0;

        int clothOrder = 0;
        int paternOrder = 0;

        // When both flags are set, order2 overwrites order1 here, unlike the choice made in Start.
        if (Reg.order == true)
        {
            clothOrder = Reg.clothOrder1;
            paternOrder = Reg.paternOrder1;
        }
        if (Reg.order2 == true)
        {
            clothOrder = Reg.clothOrder2;
            paternOrder = Reg.paternOrder2;
        }
        
        // Cloth and pattern each give 40 on a match and 20 otherwise, so the base is 40 to 80.
        if(Reg.idCloth == clothOrder)
            Reg.plusMoney += 40;
        else
            Reg.plusMoney += 20;

        if (Reg.idPola == paternOrder)
            Reg.plusMoney += 40;
        else
            Reg.plusMoney += 20;

        // Each accessory slot adds 20 only if its type is nonzero and differs from the earlier
        // slots. Types 5, 5, 7 add 20 + 0 + 20 = 40, for a total of at most 140.
        if (Reg.accProperties[1, 0] != 0)
        {
            Reg.plusMoney += 20;
        }
        if (Reg.accProperties[2, 0] != 0 && Reg.accProperties[2,0] != Reg.accProperties[1,0])
        {
            Reg.plusMoney += 20;
        }
        if (Reg.accProperties[3, 0] != 0 && Reg.accProperties[3, 0] != Reg.accProperties[1, 0] && Reg.accProperties[2, 0] != Reg.accProperties[3, 0])
        {
            Reg.plusMoney += 20;
        }

        Debug.Log("Get money : " + Reg.plusMoney);
    }

    //function untuk menampilkan pop up shop
    public void showShop()
    {
        // Colliders are turned off so nothing can be dragged under the shop; afterShoping turns
        // them back on.
        item.GetComponent<Collider2D>().enabled = false;
        for (int i = 0; i < accList.Count; i++)
        {
            accList[i].GetComponent<Collider2D>().enabled = false; 
        }
        shop = Instantiate(Resources.Load<ShopScript>("UI/Shop"));
        shop.transform.SetParent(canvas.transform);
        shop.transform.localPosition = new Vector3(0, 0);
        shop.transform.localScale = new Vector3(1.6f, 1.6f);

        shop.currentScene = "Wear";
        shop.sceneWear = this.gameObject.GetComponent<WearingScript>();
    }

    //function untuk menampilkan isi shop setelah membeli sebuah acc
    public void afterShoping()
    {
        item.GetComponent<Collider2D>().enabled = true;
        for (int i = 0; i < accList.Count; i++)
        {
            accList[i].GetComponent<Collider2D>().enabled = true;
        }
        // Rebuilds the accessory options and money display so a purchase is shown at once.
        accScroll.setAccOption();
        checkMoney();
    }

    void checkMoney()
    {
        myMoney.text = Reg.myMoney.ToString();
    }

    void showGlitter(float xpos, float ypos)
    {
        // A new effect is created on each call; glitter only keeps the latest instance.
        glitter = Instantiate(Resources.Load<GameObject>("Effect/Falling Stars"));
        glitter.transform.SetParent(this.gameObject.transform);
        glitter.transform.localPosition = new Vector3(xpos, ypos);
        glitter.transform.localScale = new Vector3(1, 1);
    }
}
