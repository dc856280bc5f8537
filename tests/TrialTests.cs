using Xunit;

/// <summary>
/// The trial build: the start with tests/scenes/trial.txt, the scene the trial adds (its transition controller,
/// menus, title control and chapter flow), and the pad script tests/scenes/trial-input.txt. The boot logo shows the
/// trial notice; the first boot starts at the language; the title is the trial's, whose first row starts the game
/// at the trial's own jump point; the chapter shows its title and objective; its pause menu refuses Restart and
/// Load (the refusal sound, no cut-in, no save menu); then the end card, whose press (a second one during its fade
/// is let go) returns to the title.
/// </summary>
public class TrialTests
{
	[Fact]
	public void TrialRunsFromItsBootThroughItsChapterToTheEndCard()
	{
		string seen = StartTests.RunWithoutSaves("2950", "trial-input.txt", "trial.txt");

		FlowTests.InOrder(seen, "gui open: TrialMessageCaution", "gui open: FirstLanguageGUI", "save: slot -1",
			"gui open: AmbassadorTrialInGameTitle", "gui close: AmbassadorTrialInGameTitle", "folder: activate Chapter/Chapter1",
			"gui open: AmbassadorTrialInGameTitle", "gui open: AmbassadorTrialObjective", "gui close: AmbassadorTrialObjective",
			"gui open: PauseMenu", "[2001] sound trigger: 2411340434", "gui select: main/pause0 item 1 on PauseMenu",
			"[2101] sound trigger: 2411340434", "gui close: PauseMenu", "folder: activate EndCard", "gui open: AmbassadorTrialEndCard", "gui close: AmbassadorTrialEndCard", "folder: activate MainMenu");
		Assert.DoesNotContain("SaveMenu", seen);
		Assert.DoesNotContain("CutinMenu", seen);
		Assert.Single(seen.Split('\n'), l => l.EndsWith("gui close: AmbassadorTrialEndCard"));
	}
}
