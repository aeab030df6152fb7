/*
 * Checks the glitter effect spawned by a fabric pick and the two motion scripts on its particles:
 * the first test follows its lock flag and timed self-removal, the second sets one particle's
 * axis, base direction and gravity, waits a second and reads the local positions.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void theGlitterRemovesItselfAfterItsDelayAndItsNoteUnlocks()
	{
		Game.start("DesignerScene");
		Game.run("call \"Scene Manager\" changeCloth 1", "wait 1.9");
		Assert.True(Game.find<CFX_InspectorHelp>("Falling Stars").Locked);
		Game.run("call \"Falling Stars\" Unlock");
		Assert.False(Game.find<CFX_InspectorHelp>("Falling Stars").Locked);
		Game.run("wait 0.2");
		Assert.Null(Game.find("Falling Stars"));
		Assert.Null(Game.find("stars"));
	}

	[Fact]
	public void theStarsDriftAlongTheirAxisFallWithGravityAndTurnToTravelInTheirOwnSpace()
	{
		Game.start("DesignerScene");
		Resources.Load<GameObject>("Effect/Falling Stars");
		CFX_Demo_RandomDirectionTranslate stars = Game.find<CFX_Demo_RandomDirectionTranslate>("stars");
		stars.axis = new Vector3(1, 0, 0);
		stars.baseDir = new Vector3(0, 0, 2);
		stars.gravity = true;
		CFX_Demo_Translate sparkles = Game.find<CFX_Demo_Translate>("sparkles");
		Game.run("wait 1");

		Vector3 drift = stars.transform.localPosition;
		Assert.InRange(drift.x, 0, 1);
		// After one second the y offset matches Physics.gravity.y, -9.81, and z has moved the base
		// direction's 2.
		Assert.Equal(-9.81f, drift.y, 2);
		Assert.Equal(2, drift.z, 2);

		double turn = sparkles.transform.localEulerAngles.z * System.Math.PI / 180;
		Assert.Equal(0, sparkles.transform.localEulerAngles.x);
		// The sparkles sit on a unit circle at their own z angle, so x is its cosine and y its
		// sine.
		Assert.Equal(System.Math.Cos(turn), sparkles.transform.localPosition.x, 2);
		Assert.Equal(System.Math.Sin(turn), sparkles.transform.localPosition.y, 2);
	}
}
