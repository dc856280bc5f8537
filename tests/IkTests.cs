using StandIn;
using Xunit;

/// <summary>Job 40 of issue 21: foot IK. The character's Humanoid casts from each leg for the ground
/// under its toe and hands the foot's target to its two-bone leg IK, which places the leg's joints.</summary>
public class IkTests
{
	/// <summary>The right toe, sunk in a 12 cm step, is raised onto it, its foot and knee with it, the thigh
	/// still at the hip; the left stays on the floor. A character without toes has its foot lock off.</summary>
	[Fact]
	public void TheFootIkStandsAFootOnTheStep()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		SceneData.Load(StartTests.Scene("footik.txt"));
		var walker = via.SceneManager.MainScene.findGameObject("Walker").Transform;
		var toe = walker.getJointByName("R_Toe");
		Loop.Frame();
		float first = toe.Position.y;
		for (int i = 0; i < 120; i++)
			Loop.Frame();

		Assert.Empty(Loop.Faults);
		// eased up from the floor (first frame) onto the step's top, the foot 8 cm above its toe
		Assert.InRange(first, 0.001f, 0.05f);
		Assert.InRange(toe.Position.y, 0.11f, 0.13f);
		Assert.InRange(walker.getJointByName("R_Foot").Position.y, 0.19f, 0.21f);
		Assert.InRange(walker.getJointByName("L_Toe").Position.y, -0.01f, 0.01f);
		// the hip stays, the knee bends forward (it stood 3 cm ahead)
		Assert.InRange(walker.getJointByName("R_Thigh").Position.y, 0.899f, 0.901f);
		Assert.True(walker.getJointByName("R_Shin").Position.z > 0.15f);
		Assert.False(via.SceneManager.MainScene.findGameObject("Toeless").getComponent<app.FootLock>().Enabled);
	}
}
