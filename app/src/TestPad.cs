/*
 * Each frame reads pad 0 from PadManager and writes two trace lines. The first holds the short
 * code of every listed button that isDown reports as pressed. The second holds both stick axes and
 * both trigger values. The StringBuilder is rebuilt in each update, so nothing carries over
 * between frames.
 */
using System.Text;
using app;
using via;
using via.hid;


internal class TestPad : DoomsBehavior
{
    Pad TargetPad;

    protected override void doAwake()
    {
        base.doAwake();
    }

    protected override void doStart()
    {
        base.doStart();
    }

    public override void update()
    {
        // The pad is fetched again in every update rather than cached once in doStart, so the
        // field holds whatever getPad(0) returns this frame.
        TargetPad = PadManager.Instance.getPad(0);

        StringBuilder s = new StringBuilder();

        // Codes are appended in this fixed order, each with a trailing space. For example, holding
        // LeftUp and RightDown gives "LU RD ", and holding no buttons gives an empty line.
        if (TargetPad.isDown(Pad.Button.LeftUp)) s.Append("LU ");
        if (TargetPad.isDown(Pad.Button.LeftLeft)) s.Append("LL ");
        if (TargetPad.isDown(Pad.Button.LeftDown)) s.Append("LD ");
        if (TargetPad.isDown(Pad.Button.LeftRight)) s.Append("LR ");
        if (TargetPad.isDown(Pad.Button.CenterLeft)) s.Append("CL ");
        if (TargetPad.isDown(Pad.Button.CenterCenter)) s.Append("CC ");
        if (TargetPad.isDown(Pad.Button.CenterRight)) s.Append("CR ");
        if (TargetPad.isDown(Pad.Button.RightUp)) s.Append("RU ");
        if (TargetPad.isDown(Pad.Button.RightLeft)) s.Append("RL ");
        if (TargetPad.isDown(Pad.Button.RightDown)) s.Append("RD ");
        if (TargetPad.isDown(Pad.Button.RightRight)) s.Append("RR ");
        if (TargetPad.isDown(Pad.Button.LeftTriggerTop)) s.Append("LTT ");
        if (TargetPad.isDown(Pad.Button.LeftTriggerBottom)) s.Append("LTB ");
        if (TargetPad.isDown(Pad.Button.RightTriggerTop)) s.Append("RTT ");
        if (TargetPad.isDown(Pad.Button.RightTriggerBottom)) s.Append("RTB ");
        if (TargetPad.isDown(Pad.Button.LeftStickPush)) s.Append("LS ");
        if (TargetPad.isDown(Pad.Button.RightStickPush)) s.Append("RS ");

        debug.traceLine(s.ToString());
        // The builder is cleared so the axis line does not begin with the button codes just
        // traced.
        s.Clear();

        s.Append("LH: " + TargetPad.getStickLeftHorizontal());
        s.Append("  LV: " + TargetPad.getStickLeftVertical());
        s.Append("  RH: " + TargetPad.getStickRightHorizontal());
        s.Append("  RV: " + TargetPad.getStickRightVertical());

        s.Append("  LT: " + TargetPad.getTriggerLeftValue());
        s.Append("  RT: " + TargetPad.getTriggerRightValue());

        debug.traceLine(s.ToString());
    }
}
