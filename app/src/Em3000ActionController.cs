using System;

using via;

using app.AI;

namespace app
{
namespace Em3000
{
public partial class Em3000ActionController : EnemyActionController
{
    /// <summary>
    /// Rebuilds MessageList from scratch. Clear runs first, so calling this again doesn't duplicate
    /// entries. Each entry pairs a message ID with an integer group. getMessageID walks the list in
    /// insertion order, so the order of lines within a group is the order in which that group's
    /// messages are handed out. Groups 0–2 serve getAppearMessage, 5–6 serve getWalkMessage, 8–10
    /// serve getAttackMessage and 11–13 serve getDamageMessage.
    /// </summary>
    private void setupMessageType()
    {
        MessageList.Clear();

        Em3000ActionController.MessageType messageType;

        // The integer after each ID is the group number that getMessageID matches against Type;
        // entries are added group by group in ascending order.
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5130, 0);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5140, 0);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5150, 0);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0221, 1);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0224, 1);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0225, 1);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5060, 1);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0227, 2);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5040, 2);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c99_em3050_5120, 2);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c99_em3050_5130, 2);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6320, 3);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6330, 3);
        MessageList.Add(messageType);
        // c32_em3050_5100 and c32_em3050_5110 are added again under group 9 below. Each entry is
        // its own object with its own IsEnd, so using one copy leaves the other copy available in
        // its group.
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5100, 3);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5110, 3);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0228, 4);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0229, 4);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0230, 4);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0209, 4);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5010, 4);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5030, 4);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6150, 4);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6160, 4);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_5130, 5);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_5150, 5);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_5160, 5);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6120, 5);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6130, 5);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c99_em3050_5170, 5);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0226, 6);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0227, 6);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0235, 6);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0239, 6);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0206, 6);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0207, 6);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0208, 6);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0202, 7);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0238, 7);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0241, 7);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_5170, 8);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_5180, 8);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0234, 8);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6310, 8);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c99_em3050_5140, 8);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c99_em3050_5160, 8);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5100, 9);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5110, 9);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5120, 9);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6100, 9);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6140, 9);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_1375, 10);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6190, 10);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6200, 10);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c99_em3050_5150, 10);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_6110, 10);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0540, 11);
        MessageList.Add(messageType);
        // c31_em3050_6260 and c31_em3050_6270 also form the whole of group 12 below. Marking one
        // of these used in group 11 doesn't affect its copy in group 12.
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6260, 11);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6270, 11);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0210, 11);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0211, 11);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0213, 11);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_0214, 11);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c32_em3050_5070, 11);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6260, 12);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6270, 12);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0237, 13);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0240, 13);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6280, 13);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6290, 13);
        MessageList.Add(messageType);

        // Group 14 holds a single entry, so each request for it returns the same ID. Every second
        // request first finds it used, resets the group and then picks it again.
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_5140, 14);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0231, 15);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0232, 15);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0553, 15);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_0554, 15);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6040, 16);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6050, 16);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6060, 16);
        MessageList.Add(messageType);

        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6070, 17);
        MessageList.Add(messageType);
        messageType = new Em3000ActionController.MessageType(via.gui.MsgID.c31_em3050_6080, 17);
        MessageList.Add(messageType);
    }

    /// <summary>
    /// Returns the first entry in the group that hasn't been played yet and marks it used, so
    /// successive calls cycle through the group in list order. When every entry is used, the first
    /// pass leaves id as Guid.Empty, the group is reset and the method calls itself once more,
    /// which returns the group's first entry. Example with group 12 (two entries): calls return
    /// 6260, then 6270, then 6260 again after the reset. The group must hold at least one entry for
    /// the second call to return; every group requested below is filled by setupMessageType.
    /// </summary>
    private Guid getMessageID(int messageType)
    {
        Guid id = Guid.Empty;

        for ( int i = 0; i < MessageList.Count; ++i )
        {
            // Entries of other groups are skipped. break stops at the first unplayed match, so
            // only one entry changes per call.
            if ( MessageList[i].Type == messageType )
            {
                if ( MessageList[i].IsEnd == false )
                {
                    id = MessageList[i].ID;

                    MessageList[i].IsEnd = true;
                    break;
                }
            }
        }

        // Guid.Empty here means no unplayed entry was found in the group.
        if ( id == Guid.Empty )
        {
            //再生し終わっていた場合はリセットして再取得する
            clearMessageType( messageType );
            id = getMessageID( messageType );
        }

        return id;
    }

    /// <summary>
    /// Resets the IsEnd flags of the given group only. Other groups keep their progress, including
    /// entries that share the same message ID under another group.
    /// </summary>
    private void clearMessageType(int messageType)
    {
        for ( int i = 0; i < MessageList.Count; ++i )
        {
            if ( MessageList[i].Type == messageType )
            {
                MessageList[i].IsEnd = false;
            }
        }
    }

    /// <summary>
    /// Maps the appearance status to group 0, 1 or 2. Any other status returns Guid.Empty without
    /// touching any group's progress.
    /// </summary>
    private Guid getAppearMessage(Goal.AppearMessageStatus appearMessageStatus)
    {
        Guid messageID = Guid.Empty;

        switch ( appearMessageStatus )
        {
            case Goal.AppearMessageStatus.UnDiscovery:
                messageID = getMessageID( 0 );
                break;
            case Goal.AppearMessageStatus.DiscoveryShort:
                messageID = getMessageID( 1 );
                break;
            case Goal.AppearMessageStatus.DiscoveryMiddle:
                messageID = getMessageID( 2 );
                break;
            default:
                break;
        }

        return messageID;
    }

    /// <summary>
    /// Picks group 5 when angry and group 6 otherwise. Both go through getMessageID, so repeated
    /// calls rotate through that group's lines.
    /// </summary>
    private Guid getWalkMessage(Boolean isAnger)
    {
        Guid messageID = Guid.Empty;

        if ( isAnger == true )
        {
            //怒り状態の場合;
            messageID = getMessageID( 5 );
        }
        else
        {
            //通常状態の場合;
            messageID = getMessageID( 6 );
        }

        return messageID;
    }

    /// <summary>
    /// Chooses a line by how the target is armed. A target without an EquipManager yields
    /// Guid.Empty and leaves IsMessageKnifeDamageEnd unchanged. With a gun equipped, group 11 is
    /// used. Without a gun, the first hit uses group 12 and later hits use group 13, because the
    /// flag is set true after either choice and this method never clears it.
    /// </summary>
    private Guid getDamageMessage(via.GameObject target)
    {
        Guid messageID = Guid.Empty;

        EquipManager equipManager = target.getComponent<EquipManager>();
        if ( equipManager == null )
        {
            return messageID;
        }

        if ( equipManager.isGunEquipped == true )
        {
            //銃被弾時;
            messageID = getMessageID( 11 );
        }
        else
        {
            if ( IsMessageKnifeDamageEnd == false )
            {
                //ナイフ被弾時;
                messageID = getMessageID( 12 );
            }
            else
            {
                //ナイフ被弾ステップ間時;
                messageID = getMessageID( 13 );
            }
            // This is set only in the knife branch, so gun hits don't switch later knife hits over
            // to group 13.
            IsMessageKnifeDamageEnd = true;
        }

        return messageID;
    }

    /// <summary>
    /// Hit, UnHit and Guard map to groups 8, 9 and 10. Any other status returns Guid.Empty.
    /// </summary>
    private Guid getAttackMessage(Goal.AttackMessageStatus attackMessageStatus)
    {
        Guid messageID = Guid.Empty;

        switch ( attackMessageStatus )
        {
            //攻撃被弾時;
            case Goal.AttackMessageStatus.Hit:
                messageID = getMessageID( 8 );
                break;
            //攻撃届かない時;
            case Goal.AttackMessageStatus.UnHit:
                messageID = getMessageID( 9 );
                break;
            //ガード時;
            case Goal.AttackMessageStatus.Guard:
                messageID = getMessageID( 10 );
                break;
            default:
                break;
        }

        return messageID;
    }

    /// <summary>
    /// Passes each process method to MyGameEventActionController.addProcess. Each process method
    /// fills the AddTagHandlerParam it is given with the motion tag hashes it reacts to and with
    /// Enter and Run delegates. The locals each one declares are captured by those delegates, so
    /// they act as state kept between calls of that registration rather than per call.
    /// </summary>
    private void setupEventActionProcess()
    {
        MyGameEventActionController.addProcess( processDestroyWall );
        MyGameEventActionController.addProcess( processDestroyTable );
        MyGameEventActionController.addProcess( processJackAppear );
        MyGameEventActionController.addProcess( processAttackDave );
        MyGameEventActionController.addProcess( processAttackDaveEnd );
        MyGameEventActionController.addProcess( processNoAttackDave );
        MyGameEventActionController.addProcess( processJackDead );
        MyGameEventActionController.addProcess( processRollerJackAppear );
        MyGameEventActionController.addProcess( processScissorsJackAppear );
    }

    /// <summary>
    /// Handles two tags. Enter reacts only to DestroyWallStart and Run reacts only to DestroyWall,
    /// so each delegate tests the tag itself.
    /// </summary>
    private void processDestroyWall(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add( Em3000MotionHash.Tag.EventActionState.DestroyWallStart );
        param.Hashes.Add( Em3000MotionHash.Tag.EventActionState.DestroyWall );

        // Captured by Run and overwritten before use; it only carries the ID passed to
        // drawMessage.
        System.Guid MessageID = System.Guid.Empty;

        param.Enter = delegate(MotionDelegate.HandlerArg arg)
        {
            if ( arg.TagHash == Em3000MotionHash.Tag.EventActionState.DestroyWallStart )
            {
                // Reads layer 0's current frame and passes it to MotionDestruct.setBreak on the
                // owner object. If MyMotion or the MotionDestruct component is missing, the map
                // prop and collider steps below are skipped as well.
                if ( MyMotion != null )
                {
                    float Frame = MyMotion.Layer[0].Frame;
                    MotionDestruct MotionDestruct = this.MyGameEventActionController.ownerObj.getComponent<MotionDestruct>();
                    if ( MotionDestruct != null )
                    {
                        MotionDestruct.setBreak( this.GameObject, 0, Frame );

                        // Looks up the prop by a fixed group and name. If it is found, it is
                        // hidden, its colliders are disabled and its rigid body's physics is
                        // stopped; each component step is skipped when that component is absent.
                        GameObject MapObject = SingletonBehavior<ObjectManager>.Instance.findObject( new ObjectID( Group.Prop, "sm9048_BreakWall04A_Props" ) );
                        if ( MapObject != null )
                        {
                            via.physics.Colliders Colliders = MapObject.getComponent<via.physics.Colliders>();
                            if ( Colliders != null )
                            {
                                Colliders.Enabled = false;
                            }
                            MapObject.DrawSelf = false;
                            via.havok.RigidBody RigidBody = MapObject.getComponent<via.havok.RigidBody>();
                            if ( RigidBody != null )
                            {
                                RigidBody.PhysicsActive = false;
                            }
                        }
                        // Only the first Colliders found under the owner object is enabled here.
                        // Run disables the same lookup again when the DestroyWall motion ends.
                        via.physics.Colliders ChildColliders = Util.getComponentInChildren<via.physics.Colliders>( this.MyGameEventActionController.ownerObj );
                        if ( ChildColliders != null )
                        {
                            ChildColliders.Enabled = true;
                        }
                    }
                }

                // Both of these run whenever DestroyWallStart enters, even if the motion or the
                // destruct component was missing above.
                MyPushbackWeapon.IsActive = true;
                //イベント途中で止まるのを回避;
                IsWalkEnd = false;
            }
        };

        param.Run = delegate(MotionDelegate.HandlerArg arg)
        {
            if ( arg.TagHash == Em3000MotionHash.Tag.EventActionState.DestroyWall )
            {
                // Everything below waits for the DestroyWall motion on this layer to finish.
                if ( myMotionManager.isMotionEnd( arg.LayerIndex ) )
                {
                    //壊したフラグをON;
                    GameManager.setFsmGlobalBoolValue( "c03_1_JackBreakWall", true );

                    //メッセージ;
                    MessageID = via.gui.MsgID.c31_em3050_0200;
                    DrawMessageParam DrawMessageParam = new DrawMessageParam( this.GameObject, null );
                    // The returned handle is kept in MessageHandle. MessageDelay is taken from the
                    // chapter3Battle1 settings, and IsMessageDelayTimerSetEnd is set back to false
                    // with each new MessageDelay, the same three steps every message in this file
                    // uses.
                    MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage( MessageID, DrawMessageParam, true );
                    MessageDelay = MyThink.BattleDirective.chapter3Battle1.MessageDelay;
                    IsMessageDelayTimerSetEnd = false;
                    
                    //子オブジェクトのCollidersのEnableをfalseに切り替え;
                    via.physics.Colliders ChildColliders = Util.getComponentInChildren<via.physics.Colliders>( this.MyGameEventActionController.ownerObj );
                    if ( ChildColliders != null )
                    {
                        ChildColliders.Enabled = false;
                    }

                    //マップエフェクターを無効化;
                    AIMapEffectorController mapEffector = this.MyGameEventActionController.ownerObj.getComponent<AIMapEffectorController>();
                    if ( mapEffector != null )
                    {
                        mapEffector.setEnabled( false, true );
                    }
                }
            }
        };
    }

    /// <summary>
    /// State captured for the DestroyTable tag. _IsSeqDestroy, _IsSeqEnd and _IsMsgEnd start false
    /// at registration and Enter doesn't reset them, so once any of them becomes true it stays true
    /// for later entries of this tag.
    /// </summary>
    private void processDestroyTable(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add( Em3000MotionHash.Tag.EventActionState.DestroyTable );

        app.SequenceTrackObject.EnemyCommonTrack _EnemyCommonTrack = new app.SequenceTrackObject.EnemyCommonTrack();
        app.SequenceTrackObject.Em3000Track _EnemyTrack = new app.SequenceTrackObject.Em3000Track();
        Boolean _IsSeqDestroy = false;
        Boolean _IsSeqEnd = false;

        PosLerp _PosLerp = new PosLerp();
        via.Quaternion _PosLerpQuat;
        // Duration handed to PosLerp.set for turning this enemy toward the owner object.
        float _PosLerpTime = 0.3f;

        Guid MessageID = Guid.Empty;
        float _MsgFrame = 300;
        Boolean _IsMsgEnd = false;

        param.Enter = (MotionDelegate.HandlerArg arg) =>
        {
            // The CharacterController on this enemy is switched on at entry, if one is present.
            via.physics.CharacterController Controller = this.GameObject.getComponent<via.physics.CharacterController>();
            if ( Controller != null )
            {
                Controller.Enabled = true;
            }

            // HeadPos minus TargetPos points from this enemy to the owner object. Its angle on the
            // XZ plane becomes a rotation about the Y axis, which PosLerp eases toward over
            // _PosLerpTime while Run calls update.
            via.vec3 HeadPos = this.MyGameEventActionController.ownerObj.Transform.Position;
            via.vec3 TargetPos = this.GameObject.Transform.Position;
            float HeadAngle =  MathEx.xzAngleRad( HeadPos - TargetPos );
            _PosLerpQuat = via.quaternion.makeRotationAxis( via.vec3.AxisY , HeadAngle );
            _PosLerp.set( this.GameObject.Transform, _PosLerpQuat, _PosLerpTime );

            // Starts the same break as the wall process, but no map prop is touched here.
            if ( MyMotion != null )
            {
                float Frame = MyMotion.Layer[0].Frame;
                MotionDestruct MotionDestruct = this.MyGameEventActionController.ownerObj.getComponent<MotionDestruct>();
                if ( MotionDestruct != null )
                {
                    MotionDestruct.setBreak( this.GameObject, 0, Frame );
                }
            }

            // Cleared at entry, as in the wall process, where the comment gives the reason: to
            // avoid stopping partway through the event.
            IsWalkEnd = false;
        };

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            //卓破壊フラグ確認;
            if ( _IsSeqDestroy == false )
            {
                // Each track is polled only until its flag turns true. After that the latched
                // value is used and foreachTrackObj isn't called again for that track.
                this.mySequenceController.foreachTrackObj<app.SequenceTrackObject.Em3000Track>( arg.LayerIndex, _EnemyTrack, obj =>
                {
                    _IsSeqDestroy = obj.IsSeqDestroy;
                } );
            }
            if ( _IsSeqEnd == false )
            {
                this.mySequenceController.foreachTrackObj<app.SequenceTrackObject.EnemyCommonTrack>( arg.LayerIndex, _EnemyCommonTrack, obj =>
                {
                    _IsSeqEnd = obj.IsSeqEnd;
                } );
            }
            // Once latched, the global flag is written again on every Run call.
            if ( _IsSeqDestroy == true )
            {
                //卓破壊フラグをON;
                GameManager.setFsmGlobalBoolValue( "c03_1_JackBreakDownTable", true );
            }

            if ( _IsMsgEnd == false )
            {
                //メッセージを呼び出す;
                if ( this.myMotionManager.getMotionFrame( 0 ) >= _MsgFrame )
                {
                    MessageID = via.gui.MsgID.c31_em3050_0201;
                    DrawMessageParam DrawMessageParam = new DrawMessageParam( this.GameObject, null );
                    this.MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage( MessageID, DrawMessageParam, true );
                    MessageDelay = MyThink.BattleDirective.chapter3Battle1.MessageDelay;
                    IsMessageDelayTimerSetEnd = false;
                    _IsMsgEnd = true;
                }
            }

            //当たり判定消失フェイズ;
            if ( _IsSeqEnd || myMotionManager.isMotionEnd( arg.LayerIndex ) )
            {
                //CollidersのEnableをfalseに切り替え;
                via.physics.Colliders ChildColliders = this.MyGameEventActionController.ownerObj.getComponent<via.physics.Colliders>();
                if ( ChildColliders != null )
                {
                    ChildColliders.Enabled = false;
                }

                AIMapEffectorController mapEffector = this.MyGameEventActionController.ownerObj.getComponent<AIMapEffectorController>();
                if ( mapEffector != null )
                {
                    mapEffector.setEnabled( false, true );
                }

                // Physics of the first RigidBody found under the owner object is stopped.
                via.havok.RigidBody RigidBody = Util.getComponentInChildren<via.havok.RigidBody>( this.MyGameEventActionController.ownerObj );
                if ( RigidBody != null )
                {
                    RigidBody.PhysicsActive = false;
                }
            }

            // Called last on every Run call, so the turn set up in Enter progresses whatever the
            // branches above did.
            _PosLerp.update();
        };
    }

    private void processJackAppear(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add( Em3000MotionHash.Tag.EventActionState.JackEventAppear );

        // changeScaleWeapon runs once on entering the appearance motion.
        param.Enter = (MotionDelegate.HandlerArg arg) =>
        {
            changeScaleWeapon();
        };

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            // When the appearance motion ends, the final-battle message state moves to AppearEnd
            // and IsAttackDave is raised.
            if ( myMotionManager.isMotionEnd( arg.LayerIndex ) )
            {
                MessageStatus1Final = Goal.Chapter3Battle1Final.Message.AppearEnd;
                IsAttackDave = true;
            }
        };
    }

    /// <summary>
    /// Drives the attack on Em6100 by the motion frame on layer 0. At frame 176 the right-hand
    /// weapon is dropped and attached to the owner object. Between frames 220 and 250 the hit can
    /// be cancelled. From frame 440 the enemy tries to pick up a fire axe. Each step has its own
    /// flag, so it happens once per entry.
    /// </summary>
    private void processAttackDave(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add( Em3000MotionHash.Tag.EventActionState.AttackDaveEM );

        GameObject _Shovel = null;
        Boolean _IsBreakWeaponEnd = false;
        Boolean _IsCancelDamageEnd = false;
        Boolean _IsGetWeaponEnd = false;
        float _BreakWeaponFrame = 176;
        float _CancelDamageFrame = 220;
        float _CancelDamageEndFrame = 250;
        float _GetWeaponFrame = 440;

        // Fixed placement for the dropped weapon. The rotation is given in degrees and converted
        // to radians when applied.
        via.vec3 _ShovelBreakPos = new via.vec3( 32.6778f, -0.943f, -4.2755f );
        via.vec3 _ShovelBreakRot = new via.vec3( 87.208f, 179.055f, -133.32f );

        Guid MessageID = Guid.Empty;
        // Set in Enter only if an Em6100 object with a MotionManager is found; Run skips the
        // Em6100 end check while it stays null.
        MotionManager _Em6100MotionManager = null;

        param.Enter = (MotionDelegate.HandlerArg arg) =>
        {
            _IsBreakWeaponEnd = false;
            _IsCancelDamageEnd = false;
            _IsGetWeaponEnd = false;

            // bCancelDamage is cleared on both this enemy and Em6100 at entry, so a cancel set
            // during a previous entry doesn't carry over.
            myMotionManager.setBoolToMotionFsmVariable( Em3000MotionHash.Param.Motion.bCancelDamage, false );

            // Captured at entry, so Run still holds a reference to the object after dropWeapon is
            // called.
            _Shovel = MyEquipManager.equipWeaponRight.GameObject;

            // Em6100 is looked up by enemy ID at each entry. If the object or its MotionManager
            // isn't found, the value kept from an earlier entry stays in place.
            GameObject DaveObject = SingletonBehavior<ObjectManager>.Instance.findObject( new ObjectID( EnemyID.Em6100 ) );
            if ( DaveObject != null )
            {
                _Em6100MotionManager = DaveObject.getComponent<MotionManager>();
                if ( _Em6100MotionManager != null )
                {
                    _Em6100MotionManager.setBoolToMotionFsmVariable( Em3000MotionHash.Param.Motion.bCancelDamage, false );
                }
            }
        };

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            // Example: if Run first sees frame 180, the step still happens then, because the test
            // is >= 176 rather than equality.
            if ( _IsBreakWeaponEnd == false && this.myMotionManager.getMotionFrame( 0 ) >= _BreakWeaponFrame )
            {
                // dropWeapon is called before the shovel is reparented and placed below.
                this.MyEquipManager.dropWeapon();

                // After connectParent, the shovel gets the fixed position and rotation and its
                // physics is stopped. _Shovel must have been set by Enter.
                Util.connectParent( MyGameEventActionController.ownerObj, _Shovel, false );
                _Shovel.Transform.Position = _ShovelBreakPos;
                _Shovel.Transform.Rotation = via.quaternion.makeRotationRollPitchYaw( MathEx.deg2rad( _ShovelBreakRot ) );
                via.havok.RigidBody RigidBody = _Shovel.getComponent<via.havok.RigidBody>();
                if ( RigidBody != null )
                {
                    RigidBody.PhysicsActive = false;
                }

                // The state is set by name on the shovel's MotionFsm; if that component is
                // missing, this step is skipped.
                via.motion.MotionFsm MotionFsm = _Shovel.getComponent<via.motion.MotionFsm>();
                if ( MotionFsm != null )
                {
                    MotionFsm.setCurrentState( "Em3000AttackDave" );
                }

                _IsBreakWeaponEnd = true;
            }

            //デイブへの攻撃キャンセル;
            if ( IsCancelDamage == true && _IsCancelDamageEnd == false &&
                this.myMotionManager.getMotionFrame( 0 ) >= _CancelDamageFrame && this.myMotionManager.getMotionFrame( 0 ) <= _CancelDamageEndFrame )
            {
                // The cancel fires only inside the frame 220–250 window and only while
                // IsCancelDamage is true. Example: with IsCancelDamage true at frame 230,
                // bCancelDamage is set. If IsCancelDamage only becomes true at frame 251, the
                // window has passed and no cancel occurs for this entry.
                this.myMotionManager.setBoolToMotionFsmVariable( Em3000MotionHash.Param.Motion.bCancelDamage, true );

                _IsCancelDamageEnd = true;
            }

            //武器取得判定処理;
            if ( _IsCancelDamageEnd == false && _IsGetWeaponEnd == false && this.myMotionManager.getMotionFrame( 0 ) >= _GetWeaponFrame )
            {
                // The pickup is tried only when no cancel happened. If no fire axe is found
                // nearby, the flag stays false and the search repeats on each later Run call past
                // frame 440.
                GameObject WeaponObject = this.getNearWeapon( this.GameObject, WeaponID.FireAxe );
                if ( WeaponObject != null )
                {
                    //斧を装備;
                    equipWeapon( WeaponID.FireAxe );

                    via.havok.RigidBody Rigidbody = WeaponObject.getComponent<via.havok.RigidBody>();
                    if ( Rigidbody != null )
                    {
                        Rigidbody.PhysicsActive = true;
                    }

                    // The axe object found nearby is hidden and stops updating right after its
                    // physics is turned on.
                    WeaponObject.DrawSelf = false;
                    WeaponObject.UpdateSelf = false;

                    //攻撃遅延処理と待機処理; 
                    float _DelayTimer = 3.0f;
                    // A delay of 3.0 is set and IsBattleStart is raised. The message is then drawn
                    // directly by the fixed ID c31_em3050_6005, without using MessageList, and the
                    // delay comes from the chapter3Battle1Final settings.
                    setActionDelayTimer( _DelayTimer );
                    IsBattleStart = true;

                    //発言;
                    MessageID = via.gui.MsgID.c31_em3050_6005;
                    DrawMessageParam DrawMessageParam = new DrawMessageParam( this.GameObject, null );
                    MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage( MessageID, DrawMessageParam, true );
                    MessageDelay = MyThink.BattleDirective.chapter3Battle1Final.MessageDelay;
                    IsMessageDelayTimerSetEnd = false;

                    _IsGetWeaponEnd = true;
                }
            }

            //デイブのモーション終了時の攻撃キャンセル処理;
            if ( _Em6100MotionManager != null && _Em6100MotionManager.isMotionEnd( arg.LayerIndex ) )
            {
                // Em6100's motion end is checked on this handler's layer index. If no cancel was
                // requested, Em6100's bCancelDamage is set and IsMoveDaveEnd is raised. Nothing
                // latches this step, so it runs on every Run call for which isMotionEnd returns
                // true.
                if ( IsCancelDamage == false )
                {
                    _Em6100MotionManager.setBoolToMotionFsmVariable( Em3000MotionHash.Param.Motion.bCancelDamage, true );
                    IsMoveDaveEnd = true;
                }
            }
        };
    }

    /// <summary>
    /// Follow-up to the attack. From frame 93 on layer 0, it retries the fire axe pickup on each
    /// Run call until an axe is found. It uses the same equip, hide, delay and message steps as
    /// processAttackDave, but without the cancel condition. Enter clears the flag, so each entry
    /// can pick up an axe again.
    /// </summary>
    private void processAttackDaveEnd(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add( Em3000MotionHash.Tag.EventActionState.AttackDaveEMEnd );

        Boolean _IsGetWeaponEnd = false;
        float _GetWeaponFrame = 93;

        Guid MessageID = Guid.Empty;

        param.Enter = (MotionDelegate.HandlerArg arg) =>
        {
            _IsGetWeaponEnd = false;
        };

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            // Example: if Run reaches frame 95 with no axe nearby, nothing changes and the search
            // repeats on the next call. Once an axe is found, _IsGetWeaponEnd blocks further
            // pickups until the next Enter.
            if ( _IsGetWeaponEnd == false && this.myMotionManager.getMotionFrame( 0 ) >= _GetWeaponFrame )
            {
                GameObject WeaponObject = this.getNearWeapon( this.GameObject, WeaponID.FireAxe );
                if ( WeaponObject != null )
                {
                    //斧を装備;
                    equipWeapon( WeaponID.FireAxe );

                    via.havok.RigidBody Rigidbody = WeaponObject.getComponent<via.havok.RigidBody>();
                    if ( Rigidbody != null )
                    {
                        Rigidbody.PhysicsActive = true;
                    }

                    WeaponObject.DrawSelf = false;
                    WeaponObject.UpdateSelf = false;

                    //攻撃遅延処理と待機処理; 
                    float _DelayTimer = 3.0f;
                    setActionDelayTimer( _DelayTimer );
                    IsBattleStart = true;

                    //発言;
                    MessageID = via.gui.MsgID.c31_em3050_6005;
                    DrawMessageParam DrawMessageParam = new DrawMessageParam( this.GameObject, null );
                    // Same message ID and chapter3Battle1Final delay as the pickup in
                    // processAttackDave, so both paths end the event with the same line.
                    MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage( MessageID, DrawMessageParam, true );
                    MessageDelay = MyThink.BattleDirective.chapter3Battle1Final.MessageDelay;
                    IsMessageDelayTimerSetEnd = false;

                    _IsGetWeaponEnd = true;
                }
            }
        };
    }
}

} // namespace Em3000
} // namespace app
