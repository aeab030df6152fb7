// The engine's part (stand-in for Unity's scene and prefab files): builds the five scenes and five
// prefabs in code, the plainest objects that the scripts' fields and GetComponent calls need, each
// named after the field it fills. Art is a blank placeholder.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Scene entries are builder actions that Engine.Step runs after removing the old scene's
	/// unkept root objects. Prefab entries are factories that Resources.Load calls on every load,
	/// so each load gets a new object tree. A path missing from Prefabs makes Resources.Load return
	/// null.
	/// </summary>
	public static void register()
	{
		Engine.Scenes["MenuScene"] = menu;
		Engine.Scenes["LobyScene"] = loby;
		Engine.Scenes["DesignerScene"] = designer;
		Engine.Scenes["ScissorsScene"] = making;
		Engine.Scenes["WearScene"] = wear;
		Engine.Prefabs["UI/Credits"] = credits;
		Engine.Prefabs["UI/Shop"] = () => add<ShopScript>("Shop").gameObject;
		Engine.Prefabs["Chara/Customer"] = customer;
		Engine.Prefabs["Cloth/OtherAcc/Acc"] = acc;
		Engine.Prefabs["Effect/Falling Stars"] = fallingStars;
	}

	/// <summary>
	/// Builds a plain object whose position is local to its parent. With no parent it is a root,
	/// and a scene change removes roots, with their children, unless they are marked kept.
	/// </summary>
	static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	static T add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new()
	{
		return obj(name, parent, x, y).AddComponent<T>();
	}

	static GameObject sprite(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		return add<SpriteRenderer>(name, parent, x, y).gameObject;
	}

	/// <summary>
	/// The shell's tap and drag refuse an object whose collider is missing or disabled, so on =
	/// false leaves the object untouchable until a script enables the collider.
	/// </summary>
	static GameObject collider(GameObject go, bool on = true)
	{
		go.AddComponent<Collider2D>().enabled = on;
		return go;
	}

	/// <summary>
	/// Returns the same object so calls can be chained. While the object is inactive in the
	/// hierarchy, its scripts get no Awake, Start or Update, because Engine.Step only collects
	/// components of active objects.
	/// </summary>
	static GameObject hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	// Each scene's "Sound Manager" and its "Scene Manager" with the scene's script.
	static T manager<T>() where T : MonoBehaviour, new()
	{
		// Every scene builds its own Sound Manager. Once one from an earlier scene has been kept
		// by DontDestroyOnLoad, the new copy's Awake destroys itself, so playSFX keeps using the
		// first one's AudioSources.
		Soundmanager sound = add<Soundmanager>("Sound Manager");
		sound.sfx = sound.gameObject.AddComponent<AudioSource>();
		sound.sfxLoop = sound.gameObject.AddComponent<AudioSource>();
		return add<T>("Scene Manager");
	}

	static OptionBar optionBar(string name, string storage, int count, GameObject parent = null)
	{
		OptionBar bar = add<OptionBar>(name, parent);
		bar.storage = storage;
		bar.scroll = bar.gameObject.AddComponent<Scrollbar>();
		// Locks are named lock1 to lockN and sit at x = 1 to N. OptionBar.setLocks pairs locks[i]
		// with storage row i, so count must not exceed the rows of that storage (5 for Cloth, 10
		// for Pola and Acc). For example, lock3 shows while row 2, the item with id 3, is not
		// owned.
		bar.locks = Enumerable.Range(1, count).Select(i => obj("lock" + i, bar.gameObject, i)).ToArray();
		return bar;
	}

	static void menu()
	{
		Mainmenu s = manager<Mainmenu>();
		s.canvas = obj("canvas");
		s.title = obj("title", s.canvas);
		s.btnMenu = obj("btnMenu", s.canvas);
		s.btnPlay = obj("btnPlay", s.canvas);
		s.flags = add<Image>("flags", s.canvas, -300, 200);
		s.languages = add<Image>("languages", s.canvas, 300, 200);
	}

	static GameObject credits()
	{
		CreditScript c = add<CreditScript>("Credits");
		c.popup = obj("popup", c.gameObject);
		return c.gameObject;
	}

	static void loby()
	{
		LobyScript s = manager<LobyScript>();
		s.canvas = obj("canvas");
		s.myMoney = add<Text>("myMoney", s.canvas, 300, 200);
		s.plusMoney = add<Text>("plusMoney", s.canvas, 300, 100);
		s.cashier = add<Animator>("cashier", null, 5, -2);
		s.charaContainer = obj("charaContainer");
		s.cherry = add<CherryScript>("cherry", null, 5, -5);
		s.cherry.anim = collider(s.cherry.gameObject).AddComponent<Animator>();
	}

	static GameObject customer()
	{
		CustomerScript c = add<CustomerScript>("Customer");
		GameObject root = collider(c.gameObject);
		c.anim = root.AddComponent<Animator>();
		c.bubleOrder = obj("bubleOrder", root, 2, 7);
		// The order bubble starts at scale 0, so it takes up no visible space until something
		// scales it up.
		c.bubleOrder.transform.localScale = new Vector3(0, 0);
		c.clothOrder = add<SpriteRenderer>("clothOrder", c.bubleOrder);
		c.accOrder = add<SpriteRenderer>("accOrder", c.bubleOrder);
		c.hairBack = add<SpriteRenderer>("hairBack", root);
		c.dress = add<SpriteRenderer>("dress", root);
		c.dressHand1 = add<SpriteRenderer>("dressHand1", root);
		c.dressHand2 = add<SpriteRenderer>("dressHand2", root);
		c.face = add<SpriteRenderer>("face", root);
		c.hairFront = add<SpriteRenderer>("hairFront", root);
		c.bodyPart = new[] { c.hairBack, c.dress, c.dressHand1, c.dressHand2, c.face, c.hairFront };
		c.acc = obj("acc", root);
		c.accCloth = add<SpriteRenderer>("accCloth", c.acc);
		c.accFront = add<SpriteRenderer>("accFront", c.acc);
		c.accContainer = obj("accContainer", root);
		return root;
	}

	static void designer()
	{
		DesignerScript s = manager<DesignerScript>();
		s.canvas = obj("canvas");
		s.myMoney = add<Text>("myMoney", s.canvas, 300, 200);
		s.clotOrder = add<SpriteRenderer>("clotOrder", null, -6, 3);
		s.accOrder = add<SpriteRenderer>("accOrder", null, -6, 3);
		s.cloth = add<SpriteRenderer>("cloth");
		s.pola = add<SpriteRenderer>("pola");
		hidden(s.cloth.gameObject);
		hidden(s.pola.gameObject);
		s.pencilAnim = add<Animator>("pencilAnim");
		s.clothBar = optionBar("clothBar", "Cloth", 5, s.canvas).gameObject;
		// The Pola bar starts inactive, so its OptionBar.Start, which sets the locks, waits until
		// the bar is first shown.
		s.polaBar = hidden(optionBar("polaBar", "Pola", 10, s.canvas).gameObject);
		// NextButton.Awake scales the button to 0 on the first frame, and a zero-time tween
		// applies at once, so the button stays invisible until showButton.
		s.btnNext = add<NextButton>("btnNext", s.canvas, 400, -200);
	}

	static GameObject tool(string name, string toolsName, MakingScript scene, float y)
	{
		// Tools.Awake records this x of 10 as startX, the spot a tap slides the tool back to. The
		// four tools sit at y 3, 1, -1 and -3.
		Tools t = add<Tools>(name, null, 10, y);
		t.toolsName = toolsName;
		t.scene = scene;
		t.gameObject.AddComponent<SpriteRenderer>();
		// With its collider off, the tool takes no tap until Tools.showTools turns the collider
		// on.
		return collider(t.gameObject, false);
	}

	static Animator clips(string name, string state, float length, MakingScript scene)
	{
		Animator anim = add<Animator>(name);
		// Registers state1 to state10 (for example Cut_1 to Cut_10), each ending in
		// scene.afterAnim. At speed 1 and 0.02 s a frame, a length of 2 fires the end on the 100th
		// tick after Play. The object is hidden, and a hidden Animator does not tick.
		for (int id = 1; id <= 10; id++) anim.AddClip(state + id, length, scene.afterAnim);
		hidden(anim.gameObject);
		return anim;
	}

	static void making()
	{
		MakingScript s = manager<MakingScript>();
		collider(s.gameObject, false);
		s.canvas = obj("canvas");
		s.myMoney = add<Text>("myMoney", s.canvas, 300, 200);
		s.cloth = sprite("cloth");
		s.pola = sprite("pola");
		s.clothFlat = sprite("clothFlat");
		s.clothRound = sprite("clothRound");
		s.clothRound.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		s.acc = hidden(sprite("acc", null, 0, 1));
		s.acc.transform.localScale = new Vector3(0, 0);
		s.scissors = tool("scissors", "Scissors", s, 3);
		s.needle = tool("needle", "Needle", s, 1);
		s.glue = tool("glue", "Glue", s, -1);
		s.accTool = tool("accTool", "Acc", s, -3);
		// These are the same four Collider2D components that tool() added, in the order scissors,
		// needle, glue, accTool.
		s.insideCollide = new[] { s.scissors, s.needle, s.glue, s.accTool }.Select(t => t.GetComponent<Collider2D>()).ToArray();
		s.scissorsAnim = clips("scissorsAnim", "Cut_", 2, s);
		// As a child of scissorsAnim, this object is hidden and shown together with it.
		s.scissorsMove = add<Animator>("scissorsMove", s.scissorsAnim.gameObject);
		s.needleAnim = clips("needleAnim", "Sew_", 2, s);
		s.glueAnim = add<Animator>("glueAnim");
		s.glueAnim.AddClip("On", 1, s.afterAnim);
		hidden(s.glueAnim.gameObject);
		s.handTutor = hidden(obj("handTutor"));
		s.btnNext = add<NextButton>("btnNext", s.canvas, 400, -200);
	}

	static void wear()
	{
		WearingScript s = manager<WearingScript>();
		s.canvas = obj("canvas");
		s.myMoney = add<Text>("myMoney", s.canvas, 300, 200);
		// Builds a customer directly rather than through Resources.Load, then adapts it to the
		// wear scene: inLoby is turned off and both accessory renderers are hidden.
		s.chara = customer().GetComponent<CustomerScript>();
		s.chara.inLoby = false;
		s.chara.accCloth.gameObject.SetActive(false);
		s.chara.accFront.gameObject.SetActive(false);
		s.accContainer = s.chara.accContainer;
		s.item = collider(obj("item", null, 4, 1));
		s.cloth = add<SpriteRenderer>("cloth", s.item);
		s.clothAcc = add<SpriteRenderer>("clothAcc", s.item);
		// item2 hangs under the customer's accContainer, so it moves with the customer. It carries
		// the same AccItem and DragItem pair as the Acc prefab.
		s.item2 = collider(obj("item2", s.accContainer, 0.3f, 1));
		s.item2.AddComponent<AccItem>();
		s.item2.AddComponent<DragItem>();
		s.cloth2 = add<SpriteRenderer>("cloth2", s.item2);
		s.clothAcc2 = add<SpriteRenderer>("clothAcc2", s.item2);
		s.accBar = add<ControlBar>("accBar", s.canvas, 0, -250);
		s.accBar.scene = s;
		s.accBar.btnDelete = obj("btnDelete", s.accBar.gameObject);
		hidden(s.accBar.gameObject);
		s.buble = obj("buble", null, 2, 5);
		s.buble.transform.localScale = new Vector3(0, 0);
		s.bar = obj("bar", s.canvas, -600, 0);
		s.scroll = add<Scrollbar>("scroll", s.bar).gameObject;
		s.accScroll = optionBar("accScroll", "Acc", 10, s.bar);
		s.btnNext = add<NextButton>("btnNext", s.canvas, 400, -200);
	}

	static GameObject acc()
	{
		GameObject go = collider(sprite("Acc"));
		go.AddComponent<AccItem>();
		go.AddComponent<DragItem>();
		return go;
	}

	static GameObject fallingStars()
	{
		Glitter g = add<Glitter>("Falling Stars");
		g.delayTime = 2;
		CFX_InspectorHelp help = g.gameObject.AddComponent<CFX_InspectorHelp>();
		help.Locked = true;
		help.Title = "Falling Stars";
		help.HelpText = "Stars drift out and fall.";
		CFX_Demo_RandomDirectionTranslate stars = add<CFX_Demo_RandomDirectionTranslate>("stars", g.gameObject);
		stars.speed = 1;
		stars.axis = new Vector3(1, 1, 0);
		stars.baseDir = new Vector3(0, -1, 0);
		CFX_Demo_Translate sparkles = add<CFX_Demo_Translate>("sparkles", g.gameObject);
		sparkles.speed = 1;
		sparkles.axis = new Vector3(1, 0, 0);
		return g.gameObject;
	}
}
