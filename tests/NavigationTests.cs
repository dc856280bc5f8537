using System;
using System.Collections.Generic;
using System.Linq;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>The engine's navigation (stubs/StandIn/Navigation.cs) under Em3000's wander and battle goals.</summary>
public class NavigationTests
{
	/// <summary>Em3000B (its third chapter's second battle, tests/scenes/em3000.txt) wanders the map of
	/// tests/scenes/em3000-wander.txt while the player is far: its wander goal walks to the nearest node before it (1),
	/// then on to a node linked to it (2 or 4), then to 3, never straight back, each reached within its agent's radius.
	/// It walks by itself: its Walk action plays its WalkNormal group's motion, whose root motion (1.5 m/s) moves it, and
	/// the action turns it towards its navigation's direction (100°/s, so it faces a new leg about a second after a node).
	/// At a node it turns (its TurnForWander action, ended by its motion's TurnEnd tag) and walks on. The player placed
	/// 3 m before it (in its 60° sight, which it looks over each half second) is seen, and its battle goal follows
	/// the player, its navigation's way ending at it.</summary>
	[Fact]
	public void Em3000WandersBetweenNodesUntilThePlayerComesNear()
	{
		if (Isolated.Elsewhere())
			return;
		Foe.Place("em3000.txt");
		SceneData.Load(StartTests.Scene("em3000-wander.txt"));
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
			Foe.Run(1);
		}
		Assert.Equal(1u, nodes[0]);
		Assert.Contains(nodes[1], new[] { 2u, 4u });
		Assert.Equal(3u, nodes[2]);
		var actions = new List<string>();
		for (int i = 0; i < 300 && !(actions.Contains("TurnForWander") && actions.Last() == "Walk"); i++)
		{
			Foe.Run(1);
			actions.Add(Foe.Action(em));
		}
		Assert.Contains("TurnForWander", actions);
		Assert.Equal("Walk", actions.Last());
		Foe.Player.Transform.Position = em.Transform.Position + em.Transform.AxisZ * 3;
		Foe.Run(40);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery/Chapter3Battle2/Chapter3Battle2Base/Follow/MoveToTarget", Foe.Goals(think));
		Assert.Equal(Foe.Player.Transform.Position, think.navigation.finalDestination);
		Foe.NoFaults();
	}
}
