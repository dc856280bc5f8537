/*
 * Drives an Em5540 bug attack during a player event action, and each update goes on only while the
 * player's first motion layer is jacked from the child c03e60_00_pl0000. Then updateSequence reads
 * the highest-weight c03e60_00Track across the player's sequence layers and copies its Attack flag
 * into IsAttack. When Change is set, it also shows Em5540Object and hides every object in
 * EventEm5540ObjectList. Then updateAttack, while IsAttack holds, keeps Em5540Object updating and,
 * whenever the AttackSec timer fires, calls setAttackBug on the shared Em5540Attackers with
 * targetPos and AttackNum.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.gui;
using via.motion;

namespace app.SequenceTrackObject
{
  public class c03e60_00Track : SequenceController.TrackObject
  {
    public bool Attack;
    public bool Change;
    protected override void 
    onInitialize()
    {
      Attack = false;
      Change = false;
    }
  }
}

namespace app
{
  public class c03e60_00 : DoomsUpdater
  {
    /// <summary>
    /// Passed to doSomethingFromHighestWeightTrackObjAtAllLayers, so the callback receives track
    /// objects of this type.
    /// </summary>
    private SequenceTrackObject.c03e60_00Track SequenceTrack = new SequenceTrackObject.c03e60_00Track();


    [DataMember]
    private float AttackSec = 1;

    [DataMember]
    private vec3 Offset = vec3.Zero;

    [DataMember]
    private GameObjectRef targetPos = new GameObjectRef();

    [DataMember]
    private GameObjectRef Em5540Object = new GameObjectRef();

    [DataMember]
    private List<GameObjectRef> EventEm5540ObjectList = new List<GameObjectRef>();

    private GameObject PlayerGameEventActionObj;
    private GameObject PlayerObject;
    private Motion PlayerMotion;
    private SequenceController PlayerSequenceController;

    private Em5540Attackers Em5540Attacker;

    /// <summary>
    /// Created in doStart with AttackSec as its time, which is 1 second with the default value.
    /// </summary>
    private TinyTimer Timer;
    [DataMember]
    private int AttackNum;

    private bool IsAttack = false;

    protected override void
    doStart()
    {
      base.doStart();

      this.PlayerGameEventActionObj = Util.findChild(GameObject, "c03e60_00_pl0000");

      GameObject Player = GameManager.getPlayer();
      if (Player != null)
      {
        this.PlayerObject = Player;
        this.PlayerMotion = Player.getComponent<Motion>();
        this.PlayerSequenceController = Player.getComponent<SequenceController>();
      }

      this.Timer = new TinyTimer();
      this.Timer.set(AttackSec, false, TinyTimer.Mode.Up);
    }

    protected override void 
    doUpdate()
    {
      // The player references are looked up once in doStart and never retried, so without a player
      // this behavior stays idle.
      if (PlayerMotion == null) return;
      if (PlayerGameEventActionObj == null) return;
      if (this.PlayerSequenceController == null) return;

      // プレイヤーのJackに入っていないのでreturn
      if (PlayerMotion.Layer[0].JackFrom != PlayerGameEventActionObj)
      {
        this.IsAttack = false; // プレイヤーのモーションが解除されたら、攻撃も止める
        return;
      }

      // The sequence is read first, so updateAttack sees this frame's Attack flag.
      this.updateSequence();
      this.updateAttack();
    }

    private void 
    updateSequence()
    {
      this.PlayerSequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers(this.SequenceTrack, (o) =>
      {
        // An unset track leaves IsAttack at its previous value.
        if (o.IsSet == false) return;

        this.IsAttack = o.Attack;

        if (o.Change == false) return;

        this.Em5540Object.Target.UpdateSelf = true;
        this.Em5540Object.Target.DrawSelf = true;

        foreach (GameObjectRef EventEm5540Ref in EventEm5540ObjectList)
        {
          EventEm5540Ref.Target.DrawSelf = false;
        }
      });
    }

    private void updateAttack()
    {
      if (this.IsAttack == false) return;

      this.Em5540Object.Target.UpdateSelf = true;

      if (this.Timer.checkUpdate() == true)
      {
        // The attacker list is cached once found, and each early return below drops that timer
        // tick without an attack.
        if (this.Em5540Attacker == null)
        {
          //AIWorldBlackBoardが生成されてないので抜ける
          if (SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance == null) return;

          //bugEnemyCommonBoardがまだ生成されて無かったらはじいて、生成されるまで入ってくるのを待つ
          if (SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.bugEnemyCommonBoard == null) return;
          this.Em5540Attacker = SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.bugEnemyCommonBoard.em5540Attackers;

          //Em5540Attacker が 現在、生成されていないので生成されるまで待つ
          if (this.Em5540Attacker == null) return;

        }
        Em5540Attacker.setAttackBug(Em5540Object.Target, targetPos.Target, AttackNum);
      }
    }
  }
}
