/*
 * Checks the shop from the lobby: a purchase takes its price from Reg.myMoney, marks the storage
 * table and writes the save, while a price above the money or an owned item changes nothing and
 * leaves no save file. The last test starts a second run with Game.newRun to show both are read
 * back from the save.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	[Fact]
	public void buyingInTheLobbyPaysAndClosingGivesTheLobbyBack()
	{
		Game.start("LobyScene");
		Game.run("call \"Scene Manager\" showShop");
		Assert.Same(Game.find("canvas").transform, Game.find("Shop").transform.parent);
		Assert.False(Game.find<Collider2D>("cherry").enabled);
		Game.run("call Shop buyCloth 2", "call Shop closeIt", "wait 0.1");
		Assert.Equal(50, Reg.myMoney);
		Assert.Equal(1, Reg.clothStorage[1, 0]);
		Assert.Equal("50", Game.find<Text>("myMoney").text);
		Assert.True(Game.find<Collider2D>("cherry").enabled);
		Assert.Null(Game.find("Shop"));
	}

	[Fact]
	public void nothingIsBoughtWithTooLittleMoneyOrWhenAlreadyOwned()
	{
		Game.start("LobyScene");
		Game.run("call \"Scene Manager\" showShop", "call Shop buyCloth 4", "call Shop buyAcc 1");
		Assert.Equal(100, Reg.myMoney);
		Assert.Equal(0, Reg.clothStorage[3, 0]);
		Assert.False(File.Exists(PlayerPrefs.FilePath));
	}

	[Fact]
	public void moneyAndPurchasesAreLoadedInTheNextRun()
	{
		Game.start("MenuScene", () => Reg.myMoney = 300);
		Game.run("call \"Scene Manager\" letsPlay", "wait 0.1");
		Assert.Equal(300, Reg.myMoney);
		Game.run("call \"Scene Manager\" showShop", "call Shop buyPola 3");

		Game.newRun();
		Assert.Equal(100, Reg.myMoney);
		Game.load("MenuScene");
		Game.run("call \"Scene Manager\" letsPlay");
		// 300 less pattern 3's price of 60 comes back as 240 from the save, not Reg's reset 100.
		Assert.Equal(240, Reg.myMoney);
		Assert.Equal(1, Reg.polaStorage[2, 0]);
		Assert.Equal(0, Reg.polaStorage[1, 0]);
	}
}
