/*
 * Drives the wearing scene, where the made dress goes on the customer and accessories are added,
 * scaled, turned, dragged and deleted through the scene manager and the accBar control bar. The
 * dressed helper brings each test to the same start; checks then read WearingScript's accList, the
 * Reg accessory table written when leaving for the lobby, and the money earned by the match with
 * the order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WearingTests
{
	/// <summary>
	/// Drops the dress, waits out the 1.1 second drop and adds accessory 1 the given number of
	/// times; accList then holds the glued item2 first and each added one after it.
	/// </summary>
	static WearingScript dressed(int accessories)
	{
		Game.run("call \"Scene Manager\" dropItem", "wait 1.1");
		for (int i = 0; i < accessories; i++) Game.run("call \"Scene Manager\" addAcc 1");
		return Game.find<WearingScript>("Scene Manager");
	}

	[Fact]
	public void theDressAndAccessoriesGoOnAndPayByTheMatch()
	{
		Game.start("WearScene", () =>
		{
			Reg.order = true;
			Reg.custDress = 2;
			Reg.custHair = 5;
			Reg.clothOrder1 = 1;
			Reg.paternOrder1 = 2;
			Reg.accStorage[1, 0] = 1;
		});
		Assert.Equal("Chara/Body/Dress_2", Game.sprite("dress"));
		Assert.Null(Game.find("hairBack"));
		WearingScript wear = dressed(0);
		Assert.False(wear.item.activeSelf);
		Assert.Same(wear.item2, wear.accList[0]);
		Assert.Equal(0.8f, wear.item2.transform.localScale.x, 3);
		Assert.True(Game.find<NextButton>("btnNext").showBtn);
		Game.run("wait 1", "call \"Scene Manager\" addAcc 1", "call \"Scene Manager\" addAcc 2", "call \"Scene Manager\" addAcc 1");
		Assert.Equal(1, Game.find<UnityEngine.UI.Scrollbar>("scroll").value);
		Assert.Equal(-170, wear.bar.transform.localPosition.x);
		Assert.Equal("Cloth/OtherAcc/Acc 2", wear.accList[2].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Same(wear.accContainer.transform, wear.accList[3].transform.parent);

		Game.run("call \"Scene Manager\" goNextScene", "wait 0.1");
		Assert.Equal(0.3f, Reg.accProperties[0, 1], 3);
		// Column 0 holds each item's sprite number in list order: 0 for the glued item, then the
		// 1, 2 and 1 added above.
		Assert.Equal(new[] { 0f, 1, 2, 1 }, new[] { Reg.accProperties[0, 0], Reg.accProperties[1, 0], Reg.accProperties[2, 0], Reg.accProperties[3, 0] });
		// fabric ordered 40, pattern not 20, two kinds of accessory 40
		Assert.Equal(100, Reg.plusMoney);
		Assert.NotNull(Game.find<LobyScript>("Scene Manager"));
	}

	[Fact]
	public void theControlBarScalesWithinBoundsTurnsAndDeletes()
	{
		Game.start("WearScene");
		WearingScript wear = dressed(1);
		GameObject acc = wear.accList[1];
		Game.run("call Acc startDrag");
		Assert.True(Game.find("btnDelete").activeSelf);
		for (int i = 0; i < 6; i++) Game.run("call accBar plusDown");
		// Presses past the limit leave the scale at 1.4 going up and 0.6 going down.
		Assert.Equal(1.4f, acc.transform.localScale.x, 3);
		for (int i = 0; i < 12; i++) Game.run("call accBar minDown");
		Assert.Equal(0.6f, acc.transform.localScale.x, 3);
		Game.run("call accBar rotLeft", "call accBar rotLeft", "call accBar rotRight");
		// Two left turns and one right leave one net left step of 10 degrees.
		Assert.Equal(10, acc.transform.eulerAngles.z);
		Game.run("call accBar deleteDown", "wait 0.1");
		Assert.False(acc.activeInHierarchy);
		Assert.Single(wear.accList);

		// The glued item can be selected but shows no delete button.
		wear.item2.GetComponent<AccItem>().startDrag();
		Assert.Null(Game.find("btnDelete"));
		Assert.Same(wear.item2, wear.accBar.currentItem);
	}

	[Fact]
	public void dragItemsLoseTheirColliderOutsideTheArea()
	{
		Game.start("WearScene");
		dressed(1);
		Game.run("call Acc OnDrag", "move Acc 1.5 3.5", "wait 0.1");
		// Inside the area at (1.5, 3.5) the dragged item keeps its collider; at (0, -1.5) it loses
		// it.
		Assert.True(Game.find<Collider2D>("Acc").enabled);
		Game.run("move Acc 0 -1.5", "wait 0.1");
		Assert.False(Game.find<Collider2D>("Acc").enabled);
	}

	[Fact]
	public void aFourthAccessoryOrADearLockedOneIsRefusedAndAnAffordableOneOpensTheShop()
	{
		Game.start("WearScene");
		WearingScript wear = dressed(0);
		Game.run("call \"Scene Manager\" addAcc 10");
		Assert.Null(Game.find("Shop"));
		Game.run("call \"Scene Manager\" addAcc 2", "call Shop buyAcc 2", "call Shop closeIt", "wait 0.1");
		Assert.False(wear.accScroll.locks[1].activeSelf);
		Assert.True(wear.item2.GetComponent<Collider2D>().enabled);

		Engine.Log.Clear();
		// With item2 already first, three of these four adds fit and the fourth is refused: the
		// list stops at four, the sad sound plays and the bubble pops up.
		Game.run("call \"Scene Manager\" addAcc 2", "call \"Scene Manager\" addAcc 2", "call \"Scene Manager\" addAcc 2", "call \"Scene Manager\" addAcc 2", "wait 0.5");
		Assert.Equal(4, wear.accList.Count);
		Assert.Contains("sound Sound/sfx_sad", Engine.Log);
		Assert.InRange(wear.buble.transform.localScale.x, 0.9f, 1);
	}

	[Fact]
	public void deletingAfterAnEarlierDeleteRemovesTheSelectedItem()
	{
		Game.start("WearScene");
		WearingScript wear = dressed(3);
		List<GameObject> added = new List<GameObject>(wear.accList);
		added[1].GetComponent<AccItem>().startDrag();
		Game.run("call accBar deleteDown");
		// Selecting another item after the first delete points the next delete at it; the extra
		// tap after that removes nothing more.
		added[3].GetComponent<AccItem>().startDrag();
		Game.run("call accBar deleteDown", "call accBar deleteDown", "wait 0.1");
		Assert.Equal(new[] { added[0], added[2] }, wear.accList);
		Assert.True(added[2].activeInHierarchy);
		// a second tap on delete takes no other place: still two more fit, not three
		Game.run("call \"Scene Manager\" addAcc 1", "call \"Scene Manager\" addAcc 1", "call \"Scene Manager\" addAcc 1");
		Assert.Equal(4, wear.accList.Count);
	}
}
