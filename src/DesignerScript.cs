/*
 * Runs a two-page design screen. On start it shows the money total and previews one of two outfit
 * orders, then lets the player pick a cloth and then a pattern, and finally loads the scissors
 * scene. A pick is stored in Reg only when column 0 of its storage row is 1. Otherwise, if the
 * money covers the price in column 1, a shop prefab opens under the canvas. The first valid pick
 * on a page adds a glitter effect and shows the next button, and nextDown hides that button before
 * changing page.
 */
using UnityEngine;
using UnityEngine.UI;

public class DesignerScript : MonoBehaviour
{
    public Text myMoney;
    ShopScript shop;
    public GameObject canvas;

    public SpriteRenderer cloth;
    public SpriteRenderer pola;
    public Animator pencilAnim;

    public GameObject clothBar;
    public GameObject polaBar;

    public NextButton btnNext;
    public SpriteRenderer clotOrder, accOrder;

    GameObject glitter;

    int page = 1;

    // Start is called before the first frame update
    void Start()
    {
        myMoney.text = Reg.myMoney.ToString();

        // Reg.order chooses the first order slot; when it is false, the second slot is previewed.
        if (Reg.order)
        {
            clotOrder.sprite =
                Resources.Load<Sprite>(
                    "Cloth/Round/ClothRound_" + Reg.paternOrder1 +
                    "_" + Reg.clothOrder1
                );
            accOrder.sprite =
                Resources.Load<Sprite>(
                    "Cloth/Acc/Acc_" + Reg.paternOrder1
                );
        }
        else
        {
            clotOrder.sprite =
                Resources.Load<Sprite>(
                    "Cloth/Round/ClothRound_" + Reg.paternOrder2 +
                    "_" + Reg.clothOrder2
                );
            accOrder.sprite =
                Resources.Load<Sprite>(
                    "Cloth/Acc/Acc_" + Reg.paternOrder2
                );
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void changeCloth(int idCloth)
    {
        Soundmanager.instance.playSFX("sfx_button");

        // Ids are 1-based, so idCloth 3 reads row 2 of clothStorage.
        if (Reg.clothStorage[idCloth - 1, 0] == 1)
        {
            Reg.idCloth = idCloth;
            cloth.gameObject.SetActive(true);
            cloth.sprite = Resources.Load<Sprite>("Cloth/Cloth_" + idCloth);
            if (!btnNext.showBtn)
            {
                showGlitter(6.8f, -3.5f);
                btnNext.showButton();
            }
        }
        else if (Reg.myMoney >= Reg.clothStorage[idCloth - 1, 1])
        {
            // Runs only when the item's flag isn't 1 and money is at least its price. With less
            // money, the click just plays the sound.
            showShop();
        }
    }

    public void changePola(int idPola)
    {

        Soundmanager.instance.playSFX("sfx_button");
        if (Reg.polaStorage[idPola - 1, 0] == 1)
        {
            Reg.idPola = idPola;
            pola.gameObject.SetActive(true);
            pola.sprite = Resources.Load<Sprite>("Cloth/DesignSmall/Design_" + idPola);
            // The animation state name is built from the id, so idPola 2 plays "Pencil_2".
            pencilAnim.Play("Pencil_" + idPola);
            if (!btnNext.showBtn)
            {
                showGlitter(6.8f, -3.5f);
                btnNext.showButton();
            }
        }
        else if (Reg.myMoney >= Reg.polaStorage[idPola - 1, 1])
        {
            showShop();
        }
    }

    public void nextDown()
    {
        if (btnNext.showBtn)
        {
            Soundmanager.instance.playSFX("sfx_button");
            btnNext.hideButton();
            // Page 1 holds the cloth bar and page 2 the pattern bar. A press on page 2 loads
            // ScissorsScene.
            if (page == 1)
            {
                page++;
                clothBar.SetActive(false);
                polaBar.SetActive(true);
                polaBar.GetComponent<OptionBar>().startScroll();
            }
            else
            {

                SceneSwitchR.To("ScissorsScene", false);

            }
        }
    }

    public void showShop()
    {
        shop = Instantiate<ShopScript>(Resources.Load<ShopScript>("UI/Shop"));
        shop.transform.SetParent(canvas.transform);
        shop.transform.localPosition = new Vector3(0f, 0f);
        shop.transform.localScale = new Vector3(1.6f, 1.6f);
        shop.currentScene = "Design";
        // Passes this component to the new shop instance.
        shop.sceneDesign = this.gameObject.GetComponent<DesignerScript>();
    }

    public void afterShoping()
    {
        clothBar.GetComponent<OptionBar>().setClothOption();
        polaBar.GetComponent<OptionBar>().setPolaOption();

        // Shows the current Reg.myMoney in the label again after the option bars are rebuilt.
        checkMoney();
    }

    void checkMoney()
    {
        myMoney.text = Reg.myMoney.ToString();
    }

    void showGlitter(float xpos, float ypos)
    {
        // Each call makes a new effect, and the field keeps only the latest one.
        glitter = Instantiate<GameObject>(Resources.Load<GameObject>("Effect/Falling Stars"));
        glitter.transform.SetParent(this.gameObject.transform);
        glitter.transform.localPosition = new Vector3(xpos, ypos);
        glitter.transform.localScale = new Vector3(1f, 1f);
    }
}
