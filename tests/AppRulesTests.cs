using System;
using System.Collections.Generic;
using System.Reflection;
using app;
using app.AI;
using app.Command;
using StandIn;
using via;
using Xunit;

// scaffolding the AI tests share: an evaluator with a fixed score and a goal that runs until told it succeeded
class FixedScore : Evaluator
{
	readonly float score;
	public FixedScore(float score) { this.score = score; }
	public override float evaluate() { return score; }
}

class RunGoal : Goal
{
	public bool Done, Allowed = true;
	public RunGoal(float score) { evaluation.addEvaluator(new FixedScore(score)); }
	public override bool precondition() { return Allowed; }
	protected override bool successCondition() { return Done; }
	protected override bool processOwn() { return false; }
}

/// <summary>
/// How an enemy scores what it could do next (every goal's evaluators): a round's average or
/// product, a non-positive vote vetoing its round, the best round winning, additive bonuses, the
/// goal's weight, cap and sleep.
/// </summary>
public class GoalScoringTests
{
	static float Score(EvaluationMethod method, float weight, float[][] rounds, params float[] additive)
	{
		for (int r = 0; r < rounds.Length; r++)
			foreach (var s in rounds[r]) method.addEvaluator(r, new FixedScore(s));
		foreach (var s in additive) method.addAdditiveEvaluator(new FixedScore(s));
		return method.evaluateScore(weight);
	}

	[Fact]
	public void RoundsVetoAverageOrMultiplyAndTheBestRoundWins()
	{
		if (Isolated.Elsewhere())
			return;
		Assert.Equal(0.65f, Score(new EvaluationAverage(), 1, new[] { new[] { 0.5f, 0.8f } }), 4);
		Assert.Equal(0.4f, Score(EvaluationMethod.create(EvaluationMethod.Type.Weighted), 1, new[] { new[] { 0.5f, 0.8f } }), 4);
		Assert.Equal(0.9f, Score(new EvaluationAverage(), 1, new[] { new[] { 0.5f, 0f }, new[] { 0.9f } }), 4);
		Assert.Equal(1.6f, Score(new EvaluationAverage(), 2, new[] { new[] { 0.5f }, new[] { 0.8f } }), 4);
		Assert.Equal(0.8f, Score(new EvaluationAverage(), 1, new[] { new[] { 0.5f } }, 0.3f), 4);
		Assert.Equal(0f, Score(new EvaluationAverage(), 1, new[] { new[] { -1f } }, 0.3f));
		Assert.Equal(3f, Score(new EvaluationAverage(), 3, new float[0][]));
		Assert.Equal(1000f, Score(new EvaluationAverage(), 1, new[] { new[] { 5000f } }));

		var goal = new RunGoal(300);
		Assert.Equal(100f, goal.evaluateScore());
		goal.toSleep();
		Assert.Equal(0f, goal.evaluateScore());
		goal.toAwake();
		goal.evaluationType = EvaluationMethod.Type.Weighted;
		Assert.Equal(1f, goal.evaluateScore());
	}
}

/// <summary>
/// How an enemy picks and switches what it does (GoalArbitrator, HighScore mode): the best-scoring
/// goal whose precondition holds runs, ties keep the first, and with Permitted cycle and
/// select-on-finish a goal that succeeds is replaced in the same step.
/// </summary>
public class GoalArbitrationTests
{
	[Fact]
	public void BestAllowedGoalRunsAndAFinishedOneIsReplacedAtOnce()
	{
		if (Isolated.Elsewhere())
			return;
		var low = new RunGoal(0.5f);
		var barred = new RunGoal(0.9f) { Allowed = false };
		var first = new RunGoal(0.7f);
		var second = new RunGoal(0.7f);
		var arbitrator = new GoalArbitrator { selectCycle = GoalArbitrator.Cycle.Permitted, isSelectOnFinish = true };
		foreach (var g in new Goal[] { low, barred, first, second }) arbitrator.addGoal(g);
		var picked = new List<Goal>();
		arbitrator.ArbitratedHandler += picked.Add;
		first.SuccessHandler += () => first.toSleep();
		arbitrator.activate();

		Assert.False(arbitrator.process());
		Assert.Same(first, arbitrator.getActiveGoal());
		Assert.False(arbitrator.process());
		Assert.Single(picked);

		first.Done = true;
		Assert.False(arbitrator.process());
		Assert.True(first.isSuccess);
		Assert.False(first.isActive);
		Assert.Same(second, arbitrator.getActiveGoal());
		Assert.Equal(new Goal[] { first, second }, picked);
		Assert.False(barred.isActive);

		arbitrator.terminate();
		Assert.False(second.isActive);
		Assert.True(arbitrator.process());
		Assert.Null(arbitrator.getActiveGoal());
	}
}

/// <summary>
/// The wait an enemy's think holds before acting again (Em5400 WaitTimer on the common
/// ConditionBase): it fires after its seconds, once or every period, and inverted it reads the other
/// way, with the positive time counted.
/// </summary>
public class Em5400WaitTimerTests
{
	[Fact]
	public void FiresAfterItsTimeOnceOrEveryPeriod()
	{
		if (Isolated.Elsewhere())
			return;
		var once = new app.Em5400.Evaluator.WaitTimer(0.04f);
		var every = new app.Em5400.Evaluator.WaitTimer(0.04f, true);
		var notYet = new app.Em5400.Evaluator.WaitTimer(0.04f) { IsInverse = true };
		var seen = new List<string>();
		for (int frame = 0; frame < 6; frame++)
		{
			once.update();
			every.update();
			notYet.update();
			seen.Add($"{once.evaluate()}{every.evaluate()}{notYet.evaluate()}");
		}

		Assert.Equal(new[] { "001", "001", "110", "100", "100", "110" }, seen);
		Assert.Equal(4 * Clock.Step, once.PositiveSec, 4);
		Assert.Equal(0f, once.NegativeSec);
	}
}

/// <summary>
/// Whether an Em3100 may act on its target (InRangeXZ, InHeightRange, through AITarget's
/// position): ground distance ignores height, height ignores ground distance, both limits strict,
/// and a target object's offset is taken in that object's space.
/// </summary>
public class Em3100RangeTests
{
	[Fact]
	public void TargetIsInRangeOnTheGroundAndInHeightSeparately()
	{
		if (Isolated.Elsewhere())
			return;
		var self = GameObject.create("Em3100RangeSelf");
		var target = GameObject.create("Em3100RangeTarget");
		self.Transform.Position = new vec3(10, 0, 10);
		var think = self.createComponent<Em3100Think>();
		var aim = new AITarget();
		var ground = new app.Em3100.Evaluator.InRangeXZ(aim, 2);
		var height = new app.Em3100.Evaluator.InHeightRange(aim, 3);
		ground.transferContext(think);
		height.transferContext(think);
		string Check(vec3 at)
		{
			aim.TargetPos = at;
			ground.update();
			height.update();
			return $"{ground.evaluate()}{height.evaluate()}";
		}

		Assert.Equal("10", Check(new vec3(11.9f, 5, 10)));
		Assert.Equal("01", Check(new vec3(10, 2.9f, 12)));
		Assert.Equal("00", Check(new vec3(13, -3, 10)));

		target.Transform.Position = new vec3(10, 0, 13);
		target.Transform.Rotation = new Quaternion(0, 1, 0, 0);
		aim.TargetPos = new vec3(50, 0, 50);
		aim.TargetObj = target;
		aim.OffsetPos = new vec3(0, 0, 1.5f);
		ground.update();
		Assert.Equal(1f, ground.evaluate());
	}
}

/// <summary>
/// The item box (ItemBoxData) that keeps what the player stores: items stack up to their maximum
/// and spill into a new entry, weapons never stack, unknown items are refused, a full box takes
/// only what fits the stacks it has, and a trial add changes nothing.
/// </summary>
public class ItemBoxTests
{
	static ItemManager Items()
	{
		if (SingletonBehavior<ItemManager>.Instance == null)
		{
			GameObject.create("ItemManager").createComponent<ItemManager>();
			Loop.Frame();
		}
		return SingletonBehavior<ItemManager>.Instance;
	}

	[Fact]
	public void StacksSpillWeaponsStandAloneAndAFullBoxRefuses()
	{
		if (Isolated.Elsewhere())
			return;
		var list = typeof(ItemManager).GetField("_ItemDataList", BindingFlags.Instance | BindingFlags.NonPublic);
		var items = Items();
		var kept = list.GetValue(items);
		list.SetValue(items, new List<ItemData>
		{
			new ItemData { ItemDataID = "Herb", Category = Item.ItemCategoryType.Drug, MaxStackNum = 10 },
			new ItemData { ItemDataID = "Gun", Category = Item.ItemCategoryType.Weapon },
		});
		try
		{
			var box = new ItemBoxData();
			Assert.True(box.addItem("Herb", 8, null));
			Assert.True(box.addItem("Herb", 5, null));
			Assert.True(box.addItem("Gun", 1, null));
			Assert.True(box.addItem("Gun", 1, null));
			Assert.False(box.addItem("Rock", 1, null));
			Assert.Equal(new[] { "Herb10", "Herb3", "Gun1", "Gun1" }, box.Items.ConvertAll(i => i.ItemDataID + i.Num));
			Assert.Equal(13, box.getTotalStackNum("Herb"));

			while (box.Items.Count < 50) Assert.True(box.addItem("Gun", 1, null));
			Assert.False(box.addItem("Gun", 1, null));
			Assert.True(box.isCanAddItem("Herb", 7));
			Assert.False(box.isCanAddItem("Herb", 8));
			Assert.Equal(13, box.getTotalStackNum("Herb"));
			Assert.Equal(50, box.Items.Count);

			box.sort();
			Assert.Equal("Gun", box.Items[0].ItemDataID);
			Assert.Equal("Herb", box.Items[49].ItemDataID);
		}
		finally
		{
			list.SetValue(items, kept);
		}
	}
}

/// <summary>
/// Where a target stands relative to a facing (MathEx), the rule enemies and the player turn and
/// strike by: angle differences wrap the short way round, and front, left, right and back are
/// windows of the given width about their directions.
/// </summary>
public class FacingTests
{
	[Fact]
	public void AnglesWrapTheShortWayAndSidesAreWindowsAboutTheFacing()
	{
		if (Isolated.Elsewhere())
			return;
		Assert.Equal(20f, MathEx.diffAngleDeg(170, -170), 3);
		Assert.Equal(-20f, MathEx.diffAngleDeg(-170, 170), 3);
		Assert.Equal(-180f, MathEx.normalizeDeg(540), 3);
		Assert.Equal(170f, MathEx.normalizeDeg(-190), 3);
		Assert.True(MathEx.isSameDirDeg(350, 10, 30));

		var at = new vec3(1, 0, 1);
		string Sides(vec3 target, float facing)
		{
			return (MathEx.isFrontDeg(at, target, facing, 90) ? "F" : "")
				+ (MathEx.isLeftDeg(at, target, facing, 90) ? "L" : "")
				+ (MathEx.isRightDeg(at, target, facing, 90) ? "R" : "")
				+ (MathEx.isBackDeg(at, target, facing, 90) ? "B" : "");
		}
		Assert.Equal("F", Sides(new vec3(1, 3, 6), 0));
		Assert.Equal("L", Sides(new vec3(6, 0, 1), 0));
		Assert.Equal("R", Sides(new vec3(-4, 0, 1), 0));
		Assert.Equal("B", Sides(new vec3(1, 0, -4), 0));
		// facing 170 degrees, the target at -170: 20 degrees off across the wrap, still in front
		Assert.Equal("F", Sides(at + new vec3((float)Math.Sin(-170 * Math.PI / 180), 0, (float)Math.Cos(-170 * Math.PI / 180)) * 5, 170));
	}
}

/// <summary>
/// How a pad command waits on other commands (app.Command, in CommandUpdater's passes): a command
/// fires only when its necessary commands fired and its excluded ones did not, a failing pad
/// condition blocks it whatever the others do, and an "idle" command fires only when nothing else did.
/// </summary>
public class CommandDependencyTests
{
	static Command Make(int number, params (CommandType type, string name)[] conditions)
	{
		var command = new Command(number);
		foreach (var c in conditions)
			command.addCondition(new ConditionInfo { Command = c.type, CommandName = c.name, Button = Pad.Button.Decide });
		return command;
	}

	[Fact]
	public void CommandsFireOnlyAsTheirDependenciesAllow()
	{
		if (Isolated.Elsewhere())
			return;
		var pad = new Pad(PadManager.PadNo.Pad1);
		var dodge = new CommandGroup("Dodge");
		dodge.add(Make(0, (CommandType.NecessaryCommand, "Guard"), (CommandType.NotSatisfiedCommand, "Aim")));
		var held = new CommandGroup("Held");
		held.add(Make(1, (CommandType.ButtonDown, null), (CommandType.NecessaryCommand, "Guard")));
		var idle = new CommandGroup("Idle");
		idle.add(Make(2, (CommandType.AnyCommandNotSatisfied, null)));

		string Run(params string[] fired)
		{
			var ids = Array.ConvertAll(fired, CommandUpdater.commandNameToId);
			bool any = fired.Length > 0;
			string result = "";
			foreach (var group in new[] { dodge, held, idle })
			{
				group.update(pad);
				group.updateDependOnOtherCommand(any, id => Array.IndexOf(ids, id) >= 0);
				group.updateAnyCommandNotSatisfied(any);
				result += group.IsRequested ? group.Name[0] : '-';
			}
			return result;
		}

		Assert.Equal("D--", Run("Guard"));
		Assert.Equal("---", Run("Guard", "Aim"));
		Assert.Equal("---", Run("Aim"));
		Assert.Equal("--I", Run());
	}
}

/// <summary>
/// The save record (SaveData): play time shows as hours:minutes:seconds, pinned at 9999:59:59, and
/// each saved object is filed under a key of its save GUID and folder, so the same object in
/// another folder is another entry.
/// </summary>
public class SaveDataTests
{
	[Fact]
	public void PlayTimeShowsPaddedAndPinnedAndKeysTellFoldersApart()
	{
		if (Isolated.Elsewhere())
			return;
		var save = new SaveData();
		string Shown(int seconds) { save.PlayTime = seconds; return save.getPlayTime(); }
		Assert.Equal("01:02:05", Shown(3725));
		Assert.Equal("00:00:59", Shown(59));
		Assert.Equal("9999:59:59", Shown(10000 * 3600 + 61));

		var door = Guid.NewGuid();
		var here = save.getDictionaryHashKey(door, "Chapter/Chapter1");
		Assert.Equal(here, save.getDictionaryHashKey(door, "Chapter/Chapter1"));
		Assert.Equal(save.getDictionaryHashKey(door, ""), save.getDictionaryHashKey(door, (string)null));
		Assert.NotEqual(here, save.getDictionaryHashKey(door, "Chapter/Chapter3"));

		// two objects in one folder keep two entries, also where the GUID hashes differ only in the
		// bits the folder's hash lacks (an AND of the two hashes once put them on one key)
		const string folder = "Chapter/Chapter1";
		uint missing = ~(uint)folder.GetHashCode();
		var first = Guid.NewGuid();
		var bytes = first.ToByteArray();
		BitConverter.GetBytes(BitConverter.ToUInt32(bytes, 0) ^ missing).CopyTo(bytes, 0);
		var second = new Guid(bytes);

		Assert.NotEqual(first, second);
		Assert.NotEqual(save.getDictionaryHashKey(first, folder), save.getDictionaryHashKey(second, folder));
	}
}

/// <summary>
/// How Em3000 picks its next short-range action (Em3000ActionController.updateShortActionType): a
/// listed follow-up is taken as it stands, a pick among several of a kind never repeats the last
/// action, and a kind with one action allows the repeat.
/// </summary>
public class Em3000ShortActionTests
{
	[Fact]
	public void FollowUpsComeFirstAndAKindOfSeveralNeverRepeats()
	{
		if (Isolated.Elsewhere())
			return;
		var controller = new app.Em3000.Em3000ActionController();
		controller.ActionShortList = new List<app.Em3000.Action.ActionType>();
		foreach (var (id, type, next) in new[] { (1, 0, 17), (2, 0, 99), (5, 1, 99), (6, 1, 99), (9, 2, 99), (17, 99, 99) })
			controller.ActionShortList.Add(new app.Em3000.Action.ActionType(id, type) { Next = next });

		controller.updateShortActionType(1, 99, true);
		Assert.Equal(17, controller.ActionShortType);
		for (int i = 0; i < 20; i++)
		{
			controller.updateShortActionType(5, 1);
			Assert.Equal(6, controller.ActionShortType);
			controller.updateShortActionType(2, 99, true);
			Assert.NotEqual(2, controller.ActionShortType);
		}
		controller.updateShortActionType(9, 2);
		Assert.Equal(9, controller.ActionShortType);
	}
}
