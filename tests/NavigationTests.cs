using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>Issue 22: the engine's navigation (stubs/StandIn/Navigation.cs) under Em3000's wander and battle goals.</summary>
public class NavigationTests
{
	/// <summary>Em3000B (its third chapter's second battle, tests/scenes/em3000.txt) wanders the map of
	/// tests/scenes/em3000-wander.txt while the player is far: its wander goal walks to the nearest node before it (1),
	/// then on to a node linked to it (2 or 4), then to 3, never straight back, each reached within its agent's radius;
	/// at 3 it turns (its wander turn's motion, ended by its TurnEnd tag) and walks on to 4.
	/// Its walk motion and root motion are engine data no scene gives (the motion stand-in hands no root motion), so the
	/// test steps it by its navigation's direction, 1.5 m/s. With the player 3 m before it (on its way to 4), its battle
	/// goal follows the player, the navigation leading by the node nearest both (4).</summary>
	[Fact]
	public void Em3000WandersBetweenNodesUntilThePlayerComesNear()
	{
		if (Isolated.Elsewhere())
			return;
		Foe.Place("em3000.txt");
		SceneData.Load(Path.Combine(AppContext.BaseDirectory, "scenes", "em3000-wander.txt"));
		var em = SceneManager.MainScene.findGameObject("Em3000B");
		var think = em.getComponent<Em3000Think>();
		var nodes = new List<uint>();
		Foe.Run(2, 30);
		for (int i = 0; i < 360 && nodes.Count < 3; i++)
		{
			var next = think.wander.nextNode;
			if (nodes.Count == 0 || nodes.Last() != next.ID)
			{
				nodes.Add(next.ID);
				if (think.wander.lastNode != null)
					Assert.True((think.wander.lastNode.Pos - em.Transform.Position).length() <= 0.5f);
			}
			Assert.Equal("UnDiscovery/Wander/MoveToTarget", Foe.Goals(think));
			Assert.Equal("Walk", Foe.Action(em));
			em.Transform.Position = em.Transform.Position + think.navigation.directionVector * (1.5f / 60);
			Foe.Run(1);
		}
		Assert.Equal(1u, nodes[0]);
		Assert.Contains(nodes[1], new[] { 2u, 4u });
		Assert.Equal(3u, nodes[2]);
		var actions = new List<string>();
		for (int i = 0; i < 240; i++)
		{
			em.Transform.Position = em.Transform.Position + think.navigation.directionVector * (1.5f / 60);
			Foe.Run(1);
			actions.Add(Foe.Action(em));
		}
		Assert.Contains("TurnForWander", actions);
		Assert.Equal("Walk", actions.Last());
		Assert.Equal(4u, think.wander.nextNode.ID);
		Foe.Player.Transform.Position = em.Transform.Position + new vec3(0, 0, 3);
		Foe.Run(30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery/Chapter3Battle2/Chapter3Battle2Base/Follow/MoveToTarget", Foe.Goals(think));
		Assert.True(think.navigation.directionVector.x < -0.5f);
		Foe.NoFaults();
	}
}
