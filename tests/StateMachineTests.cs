using StandIn;
using Xunit;

/// <summary>
/// The engine stand-in's state machines and user variables, run through the game's own fsm actions
/// with the scene files under tests/scenes.
/// </summary>
public class StateMachineTests
{
	/// <summary>In Chapter0 of a new game: DispTutorial shows its tutorial and closes it, Wait waits,
	/// SetDoorState locks the door, and the next state's unlock plays the sound of a locked door opening.</summary>
	[Fact]
	public void StatesRunTheirActionsInTurn()
	{
		string seen = StartTests.RunWithoutSaves("2100", "newgame.txt", "tutorialdoor.txt");

		int open = seen.IndexOf("gui Text: Tutorial_Resist");
		int close = seen.IndexOf("gui close: TutorialGUI");
		int unlocked = seen.IndexOf("sound trigger: 345409329");
		Assert.True(open >= 0 && close > open && unlocked > close, seen);
	}

	/// <summary>IntAdd adds to a global variable, and IntTest in the next state reads the sum.</summary>
	[Fact]
	public void IntAddChangesAGlobalVariableThatALaterReadSees()
	{
		if (Isolated.Elsewhere())
			return;
		SceneData.Load(StartTests.Scene("counter.txt"));
		for (int i = 0; i < 3; i++)
			Loop.Frame();

		var fsm = via.SceneManager.MainScene.findGameObject("Counter").getComponent<via.fsm.Fsm>();
		Assert.Equal("Seen", fsm.getCurrentState());
		Assert.Equal(5, app.GameManager.getFsmGlobalIntValue("VisitCount"));
	}
}
