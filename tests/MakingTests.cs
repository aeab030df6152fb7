/*
 * Steps the making scenes with tap, drag and call lines: scissors cut the fabric, the needle
 * rounds it, glue and the accessory tool finish it, and goNextScene loads wearing. The other tests
 * check that the cut animation's speed follows the pointer's drag and that opening the shop turns
 * off the tool colliders or the drag collider, whichever is in use, until it closes.
 */
using UnityEngine;
using Xunit;

public class MakingTests
{
	[Fact]
	public void scissorsNeedleGlueAndAccessoryLeadToWearing()
	{
		Game.start("ScissorsScene", () =>
		{
			Reg.idCloth = 2;
			Reg.idPola = 3;
		});
		Assert.Equal("Cloth/DesignBig/Design_3", Game.sprite("pola"));
		Assert.Equal(0.6f, Game.find<SpriteRenderer>("cloth").color.g, 3);
		Game.run("wait 0.6", "tap scissors");
		Assert.Equal("Cut_3", Game.find<Animator>("scissorsAnim").state);
		Assert.True(Game.find("handTutor").activeSelf);
		Game.run("drag \"Scene Manager\" 5");
		Assert.Equal("Cloth/Flat/ClothFlat_3", Game.sprite("clothFlat"));
		Assert.Equal(0.6f, Game.find<SpriteRenderer>("clothFlat").color.g, 3);
		// Once the flat fabric shows, the original cloth is faded to alpha 0.
		Assert.Equal(0, Game.find<SpriteRenderer>("cloth").color.a);
		Assert.Null(Game.find("scissorsAnim"));

		Game.run("tap needle", "drag \"Scene Manager\" 5");
		Assert.Equal("Cloth/Round/ClothRound_3_2", Game.sprite("clothRound"));
		Assert.Equal(1, Game.find<SpriteRenderer>("clothRound").color.a);

		Game.run("tap glue");
		Assert.Equal(1.3f, Game.find("glueAnim").transform.localPosition.y, 3);
		Game.run("wait 2", "tap accTool", "wait 1");
		Assert.Equal("Cloth/Acc/Acc_3", Game.sprite("acc"));
		Assert.Equal(1, Game.find("acc").transform.localScale.x);
		Assert.True(Game.find<NextButton>("btnNext").showBtn);
		Assert.NotNull(Game.find("Falling Stars"));
		Game.run("call \"Scene Manager\" goNextScene", "wait 0.1");
		Assert.NotNull(Game.find<WearingScript>("Scene Manager"));
	}

	[Fact]
	public void dragSpeedDrivesTheCutUpToTwoAndReleaseStopsIt()
	{
		Game.start("ScissorsScene");
		Game.run("wait 0.6", "tap scissors");
		GameObject manager = Game.find("Scene Manager");
		Animator cut = Game.find<Animator>("scissorsAnim");
		Assert.Equal(0, cut.speed);
		Engine.Send(manager, "OnMouseDown");
		Assert.Null(Game.find("handTutor"));
		Input.mousePosition = Input.mousePosition + new Vector3(10, 0);
		Engine.Step();
		// Cut speed follows how far the pointer moved in the frame: 10 pixels gives 0.5, while 100
		// more is held at 2.
		Assert.Equal(0.5f, cut.speed, 3);
		Input.mousePosition = Input.mousePosition + new Vector3(100, 0);
		Engine.Step();
		Assert.Equal(2, cut.speed);
		Engine.Send(manager, "OnMouseUp");
		Assert.Equal(0, cut.speed);
		Game.run("wait 2.9");
		// After release the hand hint stays hidden until between 2.9 and 3.1 seconds have passed.
		Assert.Null(Game.find("handTutor"));
		Game.run("wait 0.2");
		Assert.NotNull(Game.find("handTutor"));
	}

	[Fact]
	public void theShopTurnsOffTheToolsOrTheDragAndGivesThemBack()
	{
		Game.start("ScissorsScene");
		Game.run("wait 0.6", "call \"Scene Manager\" showShop");
		Collider2D[] tools = Game.find<MakingScript>("Scene Manager").insideCollide;
		Assert.All(tools, c => Assert.False(c.enabled));
		Game.run("call Shop closeIt", "wait 0.1");
		Assert.All(tools, c => Assert.True(c.enabled));

		Game.run("tap scissors", "call \"Scene Manager\" showShop");
		Collider2D drag = Game.find<Collider2D>("Scene Manager");
		Assert.False(drag.enabled);
		Game.run("call Shop closeIt", "wait 0.1");
		Assert.True(drag.enabled);
	}
}
