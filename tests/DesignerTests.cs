/*
 * Drives the designer scene through the host's command shell: setup lambdas seed Reg before the
 * scene loads, "call" and "wait" lines act on the scene manager and the shop, and the checks read
 * sprites, texts and the static Reg values. The first test walks the fabric pick, the pattern pick
 * and the step into the making scene; the other two cover a locked fabric that opens the shop for
 * one price but not another, and the option bars' locks after buying.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DesignerTests
{
	[Fact]
	public void fabricNextPatternNextGoesToCutting()
	{
		Game.start("DesignerScene", () =>
		{
			Reg.order = true;
			Reg.clothOrder1 = 2;
			Reg.paternOrder1 = 3;
		});
		// The order sprite names pattern then fabric: paternOrder1 3 and clothOrder1 2 give
		// ClothRound_3_2.
		Assert.Equal("Cloth/Round/ClothRound_3_2", Game.sprite("clotOrder"));
		Assert.Equal("100", Game.find<Text>("myMoney").text);
		GameObject clothBar = Game.find("clothBar");
		Game.run("call \"Scene Manager\" nextDown");
		Assert.True(clothBar.activeSelf);

		Game.run("call \"Scene Manager\" changeCloth 1", "wait 0.5");
		Assert.Equal(1, Reg.idCloth);
		Assert.Equal("Cloth/Cloth_1", Game.sprite("cloth"));
		Assert.NotNull(Game.find("Falling Stars"));
		Assert.Equal(1, Game.find("btnNext").transform.localScale.x);

		Game.run("call \"Scene Manager\" nextDown", "wait 1");
		Assert.False(clothBar.activeSelf);
		// The second nextDown hides the fabric bar, sets the pattern bar to 1 and shrinks btnNext
		// to scale 0 until a pattern is picked.
		Assert.Equal(1, Game.find<Scrollbar>("polaBar").value);
		Assert.Equal(0, Game.find("btnNext").transform.localScale.x);

		Game.run("call \"Scene Manager\" changePola 1");
		Assert.Equal(1, Reg.idPola);
		Assert.Equal("Cloth/DesignSmall/Design_1", Game.sprite("pola"));
		Assert.Equal("Pencil_1", Game.find<Animator>("pencilAnim").state);
		Game.run("call \"Scene Manager\" nextDown", "wait 0.1");
		Assert.NotNull(Game.find<MakingScript>("Scene Manager"));
	}

	[Fact]
	public void aLockedFabricOpensTheShopOnlyWhenTheMoneyReachesIt()
	{
		Game.start("DesignerScene");
		Game.run("call \"Scene Manager\" changeCloth 4");
		Assert.Null(Game.find("Shop"));
		Assert.False(Game.find<NextButton>("btnNext").showBtn);
		Game.run("call \"Scene Manager\" changeCloth 2");
		Assert.Equal("Design", Game.find<ShopScript>("Shop").currentScene);
		// A locked fabric is not chosen: idCloth still reads 1 while the shop is open.
		Assert.Equal(1, Reg.idCloth);
	}

	[Fact]
	public void afterShoppingTheBarsShowTheBoughtItemsUnlocked()
	{
		Game.start("DesignerScene");
		OptionBar polaBar = Game.find<DesignerScript>("Scene Manager").polaBar.GetComponent<OptionBar>();
		Assert.True(Game.find("lock2").activeSelf);
		Game.run("call \"Scene Manager\" changeCloth 2", "call Shop buyCloth 2", "call Shop buyPola 2", "call Shop closeIt", "wait 0.1");
		Assert.Null(Game.find("lock2"));
		Assert.True(Game.find("lock3").activeSelf);
		Assert.False(polaBar.locks[1].activeSelf);
		// Fabric 2 costs 50 in the shop test, so 100 less 50 and pattern 2's 30 leaves 20.
		Assert.Equal("20", Game.find<Text>("myMoney").text);
		Assert.Null(Game.find("Shop"));
	}
}
