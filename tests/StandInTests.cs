using System;
using System.Reflection;
using StandIn;
using via;
using Xunit;

// the engine stand-in is one world per process, as the engine is: tests that run its frame loop take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A first-commit behaviour run by the engine stand-in as the game runs it: AppE3.E3ConstPosition
/// on a GameObject follows the normal camera named in its scene data, after finding the camera
/// switch component on the camera root.
/// </summary>
public class StandInTests
{
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	static GameObjectRef Ref(GameObject go)
	{
		object r = new GameObjectRef();
		Set(r, "mID", World.IdOf(go));
		return (GameObjectRef)r;
	}

	[Fact]
	public void FollowerTakesTheNormalCameraPlaceAndTurnsAboutY()
	{
		if (Isolated.Elsewhere())
			return;
		var root = GameObject.create("CameraRoot");
		root.createComponent(Type.GetType("AppE3.E3CameraSwitch, app"));
		GameObject.create("NormalCamera").Transform.Position = new vec3(1, 2, 3);
		GameObject.create("MorpheusCamera");
		var follower = GameObject.create("Follower");
		var follow = follower.createComponent<AppE3.E3ConstPosition>();
		var scene = SceneManager.MainScene;
		Set(follow, "isConst", true);
		Set(follow, "_ObjCameraRootRef", Ref(scene.findGameObject("CameraRoot")));
		Set(follow, "_ObjNCameraRef", Ref(scene.findGameObject("NormalCamera")));
		Set(follow, "_ObjMCameraRef", Ref(scene.findGameObject("MorpheusCamera")));
		Set(follow, "_RotateAxisY", 90f);

		Loop.Frame();

		Assert.Equal(new vec3(1, 2, 3), follower.Transform.Position);
		Assert.Equal(1f, follower.Transform.AxisZ.x, 3);
		Assert.DoesNotContain(Loop.Faults, f => f.StartsWith("AppE3"));
	}
}
