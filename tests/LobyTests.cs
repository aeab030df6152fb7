/*
 * Runs the lobby scene on timed waits: customers walk in, show an order built from what the player
 * owns, take the order on a tap, return in the made dress to pay and leave, and keep their look
 * across a reload. Setup lambdas edit Reg's storage and accessory tables before the scene loads,
 * so the order and the dressed look can be predicted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LobyTests
{
	[Fact]
	public void customersArriveOrderAnOwnedDressAndATapTakesTheOrder()
	{
		Game.start("LobyScene", () =>
		{
			Reg.clothStorage[0, 0] = 0;
			Reg.clothStorage[2, 0] = 1;
			Reg.polaStorage[0, 0] = 0;
			Reg.polaStorage[4, 0] = 1;
		});
		Game.run("wait 4");
		GameObject first = Game.find("Customer");
		// Four seconds in the customer is still walking with its collider off, so it cannot be
		// tapped; by eight it stands at x -1 and the collider is on.
		Assert.False(first.GetComponent<Collider2D>().enabled);
		Game.run("wait 4");
		Assert.Equal(-1, first.transform.localPosition.x);
		Assert.True(first.GetComponent<Collider2D>().enabled);
		Assert.Equal("Chara/Body/Dress_" + Reg.custDress, Game.sprite("dress"));
		Assert.Equal(Reg.custHair < 5, first.GetComponent<CustomerScript>().hairBack.gameObject.activeSelf);
		Assert.Equal(Reg.custDress == 1, first.GetComponent<CustomerScript>().dressHand1.gameObject.activeSelf);
		// Only fabric row 2 and pattern row 4 are owned, one below their ids, so the order reads
		// pattern 5 and fabric 3, and the accessory follows the pattern as Acc_5.
		Assert.Equal("Cloth/Round/ClothRound_5_3", Game.sprite("clothOrder"));
		Assert.Equal("Cloth/Acc/Acc_5", Game.sprite("accOrder"));
		Assert.Equal(-1.5f, Game.find("bubleOrder").transform.localScale.x, 3);

		Game.run("wait 7.6");
		CustomerScript second = Game.find("charaContainer").transform.GetChild(1).GetComponent<CustomerScript>();
		// The second customer waits further back at x -5 until the first leaves.
		Assert.Equal(-5, second.transform.localPosition.x);
		Assert.Equal("Cloth/Round/ClothRound_5_3", second.clothOrder.sprite.name);
		Engine.Send(second.gameObject, "OnMouseDown");
		// The tap does not act at once: order2 is still false a second later and true by 1.6, with
		// the designer scene loaded.
		Game.run("wait 1");
		Assert.False(Reg.order2);
		Game.run("wait 0.6");
		Assert.True(Reg.order2);
		Assert.False(Reg.order);
		Assert.NotNull(Game.find<DesignerScript>("Scene Manager"));
	}

	[Fact]
	public void customerBackInTheDressPaysAndLeavesThenANewOneComes()
	{
		Game.start("LobyScene", () =>
		{
			Reg.cust1Show = Reg.order = true;
			Reg.idCloth = 2;
			Reg.idPola = 3;
			Reg.plusMoney = 120;
			// Row 0 is the glued accessory (column 1 its x, column 3 its scale) and row 1 the
			// first added one (column 0 its sprite number, column 2 its y), as the checks below
			// read them.
			Reg.accProperties[0, 1] = 0.3f;
			Reg.accProperties[0, 3] = 0.8f;
			Reg.accProperties[1, 0] = 4;
			Reg.accProperties[1, 2] = 2;
		});
		GameObject customer = Game.find("Customer");
		Assert.Equal("Cloth/Round/ClothRound_3_2", Game.sprite("accCloth"));
		Assert.Equal("Cloth/Acc/Acc_3", Game.sprite("accFront"));
		Assert.Equal(0.3f, Game.find("acc").transform.localPosition.x, 3);
		Assert.Equal(0.8f, Game.find("acc").transform.localScale.x, 3);
		Assert.Equal("Cloth/OtherAcc/Acc 4", Game.sprite("Acc"));
		Assert.Equal(2, Game.find("Acc").transform.localPosition.y);
		Assert.False(Game.find<Collider2D>("Acc").enabled);
		Assert.Equal("Happy", customer.GetComponent<Animator>().state);

		Game.run("wait 0.6");
		// Start money 100 plus plusMoney 120 gives 220, saved at once, while the money text only
		// catches up a second later.
		Assert.Equal(220, Reg.myMoney);
		Assert.Equal(220, PlayerPrefs.GetInt("myMoney", 0));
		Assert.Equal("+ 120", Game.find<UnityEngine.UI.Text>("plusMoney").text);
		Game.run("wait 1");
		Assert.Equal("220", Game.find<UnityEngine.UI.Text>("myMoney").text);
		Assert.Equal(0, Game.find<UnityEngine.UI.Text>("plusMoney").color.a, 3);

		Game.run("wait 3.5");
		Assert.False(customer.activeInHierarchy);
		Assert.False(Reg.order || Reg.cust1Show);
		Game.run("wait 6");
		Assert.True(Reg.cust1Show);
	}

	[Fact]
	public void aWaitingCustomerComesBackWithTheSameLookAndOrderAfterAReload()
	{
		Game.start("LobyScene");
		Game.run("wait 8");
		string dress = Game.sprite("dress"), face = Game.sprite("face"), order = Game.sprite("clothOrder");
		// Reloading must place the waiting customer straight at x -1 with the same sprites and
		// order, not replay its walk.
		SceneManager.LoadScene("LobyScene");
		Game.run("wait 0.6");
		GameObject customer = Game.find("Customer");
		Assert.Equal(-1, customer.transform.localPosition.x);
		Assert.Equal(dress, Game.sprite("dress"));
		Assert.Equal(face, Game.sprite("face"));
		Assert.Equal(order, Game.sprite("clothOrder"));
		Assert.Equal(-1.5f, Game.find("bubleOrder").transform.localScale.x, 3);
		Assert.True(customer.GetComponent<Collider2D>().enabled);
	}
}
