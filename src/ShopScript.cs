using UnityEngine;

/// <summary>
/// The shop popup. Ids are 1-based as the scenes' are; a locked item is bought only when the money
/// reaches its price. Closing hands back to the scene that opened it.
/// </summary>
public class ShopScript : MonoBehaviour {

	public string currentScene;
	public LobyScript sceneLoby;
	public DesignerScript sceneDesign;
	public MakingScript sceneMaking;
	public WearingScript sceneWear;

	public void buyCloth(int id){
		buy(Reg.clothStorage, id);
	}

	public void buyPola(int id){
		buy(Reg.polaStorage, id);
	}

	public void buyAcc(int id){
		buy(Reg.accStorage, id);
	}

	void buy(int[,] storage, int id){
		if (storage[id - 1, 0] == 0 && Reg.myMoney >= storage[id - 1, 1]) {
			Soundmanager.instance.playSFX("sfx_cashier");
			Reg.myMoney -= storage[id - 1, 1];
			storage[id - 1, 0] = 1;
			GameLib.save();
		}
	}

	public void closeIt(){
		Soundmanager.instance.playSFX("sfx_button");
		switch (currentScene) {
			case "Loby":
				sceneLoby.afterShoping();
			break;
			case "Design":
				sceneDesign.afterShoping();
			break;
			case "Making":
				sceneMaking.afterShoping();
			break;
			case "Wear":
				sceneWear.afterShoping();
			break;
		}
		Destroy(gameObject);
	}
}
