/*
 * Fetches the SequenceController and StampController on the same object in doAwake. On each
 * update, when a SequenceController exists, it has it visit the StampMeshTrack entries on all
 * layers, passing StampMeshTrackRef and an empty callback. requestPaint works out a start position
 * and direction from a track's offsets and builds an oriented box from them.
 */
namespace app;


using via;
using via.attribute;

/// <summary>
/// コンポーネント:[プレイヤーワザ]StampController連携
/// </summary>
public class SequenceStampController : DoomsBehavior
{
    private StampController StampControllerRef;
    private SequenceController SequenceControllerRef;

    protected override void doAwake()
    {
        base.doAwake();
        SequenceControllerRef = GameObject.getComponent<SequenceController>();
        StampControllerRef = GameObject.getComponent<StampController>();
    }

    public override void update()
    {
        if (SequenceControllerRef != null)
        {
            SequenceControllerRef.foreachTrackObjAtAllLayers<SequenceTrackObject.StampMeshTrack>(StampMeshTrackRef, _ =>
            {
            });
        }
    }

    /// <summary>
    /// ペイント実行要求
    /// </summary>
    private void requestPaint(SequenceTrackObject.StampMeshTrack data)
    {
        vec3 pos = GameObject.Transform.Position;
        // TargetOffset is in the object's local axes: each component scales the matching world
        // axis of the transform.
        vec3 targetOffset = GameObject.Transform.AxisX * data.TargetOffset.x;
        targetOffset += GameObject.Transform.AxisY * data.TargetOffset.y;
        targetOffset += GameObject.Transform.AxisZ * data.TargetOffset.z;
        vec3 dir = data.TargetOffset - data.StartOffset;
        // The box's middle extent is half the distance between the two offsets: StartOffset
        // (0,0,0) and TargetOffset (0,0,2) give a length of 2 and an extent of 1.
        float length = MathEx.length(dir);
        dir = vector.normalize(dir);
        vec3 startPos = pos + targetOffset;
        MathEx.createObbFromDirection(new vec3(0.1f, length * 0.5f, 0.1f), dir, startPos, math.deg2rad(data.Angle));
    }

    /// <summary>
    /// Comboファイル再生用データ
    /// </summary>
    private SequenceTrackObject.StampMeshTrack StampMeshTrackRef = new SequenceTrackObject.StampMeshTrack();
}
