/*
 * Traces a line each frame with command states read from the object's CommandUpdater: whether left
 * click, right click and walk are requested, plus the walk command's stick direction,
 * character-relative direction, value and force. Both component references are fetched in doStart,
 * so update depends on doStart having run first. Command IDs are hashed once from their names into
 * static fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using via;
using app.Command;

class TestCommandUpdater : app.DoomsBehavior
{
	CommandUpdater CommandUpdater;
	CommandRequester	Requester;
	static uint WalkID = CommandUpdater.commandNameToId("Walk");
	static uint JogID = CommandUpdater.commandNameToId("Jog");
	static uint TestID = CommandUpdater.commandNameToId("Test");
	static uint LeftClick = CommandUpdater.commandNameToId("LeftClick");
	static uint RightClick = CommandUpdater.commandNameToId("RightClick");
	protected override void doStart()
	{
		base.doStart();
		CommandUpdater = GameObject.getComponent<CommandUpdater>();
		Requester = GameObject.getComponent<CommandRequester>();
	}
	public override void update()
	{
		// The handler is added and removed again at once, so the queue ends up empty and nothing
		// here invokes handler.
		LinkedList<Action<CommandUpdater>> cmdQueue = new LinkedList<Action<CommandUpdater>>();
		cmdQueue.AddFirst(handler);
		cmdQueue.Remove(handler);
		StringBuilder sb = new StringBuilder();
		sb.Append("LClick: ");
		sb.Append(CommandUpdater.isRequested(LeftClick));
		sb.Append(" RClick: ");
		sb.Append(CommandUpdater.isRequested(RightClick));
		sb.Append("\n");
		sb.Append("Walk: ");
		sb.Append(CommandUpdater.isRequested(WalkID));
		sb.Append("  ");
		sb.Append(CommandUpdater.getStickDirection(WalkID));
		sb.Append("  ");
		sb.Append(CommandUpdater.getStickDirectionForCharaDirection(WalkID));
		sb.Append("  ");
		sb.Append(CommandUpdater.getStickValue(WalkID));
		sb.Append("  ");
		sb.Append(CommandUpdater.getStickForce(WalkID));
		via.debug.traceLine(sb.ToString());
		sb.Clear();
	}

	void handler(CommandUpdater	updater)
	{
		updater.request(JogID,0.5f,90.0f,0.3f);
	}
}
