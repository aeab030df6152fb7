/*
 * Plays the menu scene once through: title and buttons slide into place within two seconds, the
 * play button pulses, changeLang swaps the flag sprite, credits open under the canvas and close,
 * and letsPlay clears both order flags before the lobby loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void menuComesInSwitchesLanguageShowsCreditsAndGoesToTheLobby()
	{
		Game.start("MenuScene");
		Game.run("wait 2");
		Assert.Equal(-230, Game.find("title").transform.localPosition.y);
		Assert.Equal(230, Game.find("btnMenu").transform.localPosition.y);
		float pulse = Game.find("btnPlay").transform.localScale.x;
		Game.run("wait 0.2");
		Assert.InRange(pulse, 0.7f, 0.8f);
		Assert.NotEqual(pulse, Game.find("btnPlay").transform.localScale.x);
		Assert.Equal("UI/Indonesia_icon", Game.find<Image>("flags").sprite.name);

		Game.run("call \"Scene Manager\" changeLang");
		Assert.Equal("UI/English_icon", Game.find<Image>("flags").sprite.name);
		Assert.Equal("UI/English", Game.find<Image>("languages").sprite.name);

		Game.run("call \"Scene Manager\" showCredits", "wait 1");
		Assert.Same(Game.find("canvas").transform, Game.find("Credits").transform.parent);
		Assert.Equal(1.6f, Game.find("popup").transform.localScale.x, 3);
		Game.run("call Credits closeIt", "wait 1");
		Assert.Null(Game.find("Credits"));

		Engine.Log.Clear();
		Game.run("call \"Scene Manager\" moreDown");
		// Clearing the log first lets this prove moreDown only plays the button sound.
		Assert.Equal(new[] { "sound Sound/sfx_button" }, Engine.Log);

		Reg.order = Reg.order2 = true;
		Game.run("call \"Scene Manager\" letsPlay", "wait 0.1");
		Assert.False(Reg.order || Reg.order2);
		Assert.NotNull(Game.find<LobyScript>("Scene Manager"));
	}
}
