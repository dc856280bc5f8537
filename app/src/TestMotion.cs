/*
 * Drives motion variables every frame. It sets the hashed Speed variable to 50 directly in the
 * Motion hub and again through MotionManager. It sets the FSM's bJog flag and walks the sequence's
 * CharacterCommonTrack objects with a callback that warns when an action is cancelable. Start
 * forces the motion FSM into state Hoge.
 */
using System;
using via;
using via.motion;
using via.userdata;
class TestMotion : Behavior
{
	static Action <app.SequenceTrackObject.CharacterCommonTrack> fsh = delegate(app.SequenceTrackObject.CharacterCommonTrack track)
	{
		if ( track.IsActionCancelable )
		{
			debug.warningLine("Cancel");
		}
	};

	app.SequenceTrackObject.CharacterCommonTrack	Track = new app.SequenceTrackObject.CharacterCommonTrack();

	public override void start()
	{
		base.start();

		var fsm = GameObject.getComponent<MotionFsm>();
		fsm.setCurrentState("Hoge",0, false);
	}
	public override void update()
	{
		base.update();
		Motion motion =GameObject.getComponent<Motion>();
		UserVariablesHub hub = motion.VariablesHub;
		uint id = via.str.makeHash("Speed");
		// If the hub has no variable with this hash, the result is null and the direct write is
		// skipped.
		Variable val = hub.findVariable(id);
		if (val!=null)
		{
			val.F32 = 50.0f;
		}
		var man = GameObject.getComponent<app.MotionManager>();
		man.setFloatToMotionVariable(id,50.0f);

		MotionFsm fsm = GameObject.getComponent<MotionFsm>();
		UserVariablesHub fsmhub = fsm.findUserVariable(0);
		Variable bJog = fsmhub.findVariable("bJog");
		uint jogname = via.str.makeHash("bJog");
		if (bJog!=null)
		{
			bJog.Bool = true;
		}

		app.SequenceController  seq = GameObject.getComponent<app.SequenceController>();
		seq.foreachTrackObj<app.SequenceTrackObject.CharacterCommonTrack>(0,Track,fsh);
	}
}
