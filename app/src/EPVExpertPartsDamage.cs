/*
 * Drives fire and acid damage effects on an owner's body parts from collision hits, using the
 * per-type data sets attached to it. A hit goes through request, which records the damage type and
 * one or two parts with their positions. The next update commits them only if setEnableDamageType
 * flagged that type since the previous update, and then starts one pooled Player for each matching
 * data element. A Player spawns the element's effect on the owner and, when a sound container
 * exists, triggers start and stop sounds at a child object placed at the hit point. finish,
 * killAll and the ten-second auto-finish timer end the current type, clearing the shared
 * CurrentType and PlayingElements state.
 */
namespace app {

[via.attribute.UpdateOrderAttribute(-40)]
[via.attribute.BrowsableAttribute(false)]
public class EPVExpertPartsDamage : app.EPVExpert<app.EPVExpertPartsDamageData>
{
    /// <summary>
    /// Seeds the pool with one Player so that a first hit reuses it instead of creating one; the
    /// sound container may be absent, in which case players skip all sound work.
    /// </summary>
    public override void awake()
    {
        base.awake();

        Players.Add(new Player(owner));

        WwiseContainer = base.GameObject.getComponent<WwiseContainerApp>();
    }

    /// <summary>
    /// Caches, for each damage type, whether any element of any data set lists Anywhere, so request
    /// can add an Anywhere entry without scanning the data on every hit.
    /// </summary>
    protected override void doStart()
    {
        base.doStart();

        for (uint i = 0; i < getDataNum(); ++i)
        {
            var data = getData(i);
            foreach (EPVExpertPartsDamageData.PartsDamageElement e in data)
            {
                if (e.ContainsParts(EPVExpertPartsDamageData.DamagePartsEnum.Anywhere))
                {
                    // The array is sized by DamageTypeEnum.Num, so each real type has its own
                    // slot, e.g. Fire at 0 and Acid at 1.
                    HasAnywhereElement[(int)data.damageType] = true;
                }
            }
        }
    }

    /// <summary>
    /// Consumes the enable flags, advances the auto-finish timer, then turns the pending request
    /// into running players.
    /// </summary>
    public override void update()
    {
        base.update();

        // The flags are read and then reset, so a type stays enabled only if setEnableDamageType
        // is called for it again before each update; a request is checked against what was set
        // since the previous update.
        bool bEnableFire = IsEnableFire;
        bool bEnableAcid = IsEnableAcid;

        IsEnableFire = false;
        IsEnableAcid = false;

        // When requestAutoFinish armed the timer and it has run out, the current effects finish
        // gracefully; this happens before the pending request is handled, so a hit in the same
        // frame starts a fresh set.
        if (AutoFinishTimer.isSet && AutoFinishTimer.checkUpdate())
        {
            finishInternal();
        }

        if (RequestedType.HasValue == false)
            return;
        
        //Requestがあっても有効にできなかったら中断
        bool bCancel = false;
        // Only Fire and Acid need checking, because getTargetType yields only these two or null
        // and null returned above.
        switch (RequestedType.Value)
        {
            case EPVExpertPartsDamageData.DamageTypeEnum.Fire:
            {
                if (!bEnableFire)
                    bCancel = true;
            } break;
            case EPVExpertPartsDamageData.DamageTypeEnum.Acid:
            {
                if (!bEnableAcid)
                    bCancel = true;
            } break;
        }
        // A cancelled request drops its parts and positions together, so the two lists stay the
        // same length and aligned by index.
        if (bCancel)
        {
            RequestedType = null;
            RequestedParts.Clear();
            RequestedPositions.Clear();
            return;
        }

        // Switching type, e.g. Fire running and an Acid hit arriving, finishes every Fire player
        // and clears PlayingElements first; a repeat of the same type keeps the current players
        // and only adds elements not yet started.
        if (CurrentType != RequestedType)
        {
            finishInternal();
        }
        CurrentType = RequestedType;
        RequestedType = null;

        for (int i = 0; i < RequestedParts.Count; ++i)
        {
            EPVExpertPartsDamageData.DamagePartsEnum parts = RequestedParts[i];

            // CurrentType holds a value here because it was just assigned from the non-null
            // RequestedType.
            System.Collections.Generic.IEnumerable<EPVExpertPartsDamageData.PartsDamageElement> elements = getTargetElements((app.EPVExpertPartsDamageData.DamageTypeEnum)CurrentType, parts);
            // bAvailable records whether any element matched, including ones already playing, so
            // the warning below appears only when the data has no element at all for this type and
            // part.
            bool bAvailable = false;
            foreach (var e in elements)
            {
                bAvailable = true;

                // An element already started under the current type is not started twice, e.g. two
                // head hits in a row start the head effect once.
                if (PlayingElements.Contains(e))
                    continue;

                // Reuses the first idle Player; the pool grows by one when all are busy and is
                // never shrunk, so its size is the peak number of elements played at once.
                Player availablePlayer = null;
                foreach (Player p in Players)
                {
                    if (!p.isPlaying)
                    {
                        availablePlayer = p;
                        break;
                    }
                }
                if (availablePlayer == null)
                {
                    availablePlayer = new Player(owner);
                    Players.Add(availablePlayer);
                }

                // RequestedPositions[i] is the hit position recorded together with
                // RequestedParts[i], so the Anywhere entry and the specific part from one hit use
                // the same position.
                availablePlayer.start(e, WwiseContainer, RequestedPositions[i]);

                PlayingElements.Add(e);
            }

            if (!bAvailable)
            {
                via.debug.warningLine(owner, "EPVExpertPartsDamage: " + owner.Name + " に次の組み合わせのデータが出ないため、効果を出せません " + CurrentType + " & " + parts);
            }
        }

        RequestedParts.Clear();
        RequestedPositions.Clear();
    }

    /// <summary>
    /// Records a hit for the next update: the attack's type, with Fire taking precedence when both
    /// attributes are set, plus up to two part entries, an Anywhere entry when some element of that
    /// type lists it and the specific part when the hit shape resolves to one.
    /// </summary>
    public void request(app.Collision.HitInfo info)
    {
        RequestedType = getTargetType(info.AttackUserData);
        if (RequestedType.HasValue == false)
            return;

        if (HasAnywhereElement[(int)RequestedType.Value])
        {
            RequestedParts.Add(EPVExpertPartsDamageData.DamagePartsEnum.Anywhere);
            RequestedPositions.Add(info.DamagePosition);
        }

        System.Nullable<EPVExpertPartsDamageData.DamagePartsEnum> optParts = getDamageParts(info);
        if (optParts.HasValue)
        {
            // optParts was just checked to hold a value, so the explicit conversion yields that
            // part.
            RequestedParts.Add((EPVExpertPartsDamageData.DamagePartsEnum)optParts);
            RequestedPositions.Add(info.DamagePosition);
        }
    }

    /// <summary>
    /// Ends the current effects only when the attribute maps to the running type, e.g.
    /// finish(AttrAcid) while Fire plays does nothing; an attribute that is neither type maps to
    /// null and cannot match the non-null CurrentType.
    /// </summary>
    public void finish(app.Collision.AttackUserData.Attribute attr)
    {
        if (CurrentType == null)
            return;

        System.Nullable<EPVExpertPartsDamageData.DamageTypeEnum> optType = getTargetType(attr);
        if (optType == CurrentType)
        {
            finishInternal();
        }
    }

    /// <summary>
    /// Like finishInternal, but each Player ends abruptly through kill, which skips the element's
    /// finish effect while still triggering the stop sound.
    /// </summary>
    public void killAll()
    {
        if (CurrentType == null)
            return;

        stopCommon();

        foreach (Player it in Players)
        {
            it.kill();
        }
    }

    /// <summary>
    /// Has no effect when nothing is running; stopCommon clears the timer, so a run that has ended
    /// never auto-finishes a later one.
    /// </summary>
    public void requestAutoFinish()
    {
        if (CurrentType == null)
            return;

        AutoFinishTimer.set(AutoFinishSec);
    }

    /// <summary>
    /// Must be called before the update that handles the hit; Fire is checked first, as in
    /// getTargetType, so an attack carrying both attributes enables and requests only Fire.
    /// </summary>
    public void setEnableDamageType(app.Collision.AttackUserData data)
    {
        if (data.isAttribute(app.Collision.AttackUserData.Attribute.AttrFire))
        {
            IsEnableFire = true;
        }
        else if (data.isAttribute(app.Collision.AttackUserData.Attribute.AttrAcid))
        {
            IsEnableAcid = true;
        }
    }

    private bool[] HasAnywhereElement = new bool[(int)app.EPVExpertPartsDamageData.DamageTypeEnum.Num];

    /// <summary>
    /// Created only in awake and update and never removed; doOnDestroy walks the whole list.
    /// </summary>
    private System.Collections.Generic.List<Player> Players = new System.Collections.Generic.List<Player>();
    /// <summary>
    /// Elements started since the current type began; cleared together with CurrentType in
    /// stopCommon.
    /// </summary>
    private System.Collections.Generic.List<app.EPVExpertPartsDamageData.PartsDamageElement> PlayingElements = new System.Collections.Generic.List<app.EPVExpertPartsDamageData.PartsDamageElement>();
    private static readonly float AutoFinishSec = 10.0f;

    /// <summary>
    /// Each Player ends its start effect through the effect system's destroy path; no stop sound or
    /// finish effect is produced here.
    /// </summary>
    protected override void doOnDestroy()
    {
        base.doOnDestroy();
        foreach (Player p in Players)
        {
            p.onDestroy();
        }
    }

    /// <summary>
    /// Resets the shared state without touching the players, so callers follow it with finish or
    /// kill on each Player.
    /// </summary>
    private void stopCommon()
    {
        CurrentType = null;
        PlayingElements.Clear();
        AutoFinishTimer.clear();
    }

    private void finishInternal()
    {
        stopCommon();

        foreach (Player it in Players)
        {
            it.finish();
        }
    }

    /// <summary>
    /// One pooled slot that plays a single element at a time; its sound-position object lives as
    /// long as the Player and is parented to the owner, so it moves with it.
    /// </summary>
    private class Player
    {
        public Player(via.GameObject owner)
        {
            Owner = owner;
            
            SoundPos = via.GameObject.create("PartsDamage_SoundPosition");
            SoundPos.Transform.Parent = Owner.Transform;
            // The child object stays idle and hidden until start places it for a sound.
            SoundPos.UpdateSelf = false;
            SoundPos.DrawSelf = false;
        }

        public void start(app.EPVExpertPartsDamageData.PartsDamageElement elem, WwiseContainerApp wwiseContainer, via.vec3 pos)
        {
            isPlaying = true;

            Elem = elem;
            WwiseContainer = wwiseContainer;
            // Converts the world hit point into the owner's local space, e.g. a hit one unit above
            // an unrotated, unscaled owner gives LocalPos (0, 1, 0), so the sound point keeps its
            // spot on the body as the owner moves.
            LocalPos = MathEx.multiply(MathEx.inverse(Owner.Transform.WorldMatrix), pos);

            // The effect is attached to the owner with zero offset and identity rotation, and is
            // tagged with the element's group name.
            StartEffect = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(
                Owner, Elem, via.vec3.Zero, via.Quaternion.Identity, Owner);
            StartEffect.addGroups(new string[]{ Elem.groupName });

            if (WwiseContainer != null)
            {
                // Updates on the sound object are switched on only while a sound plays;
                // stopTrigger switches them off again.
                SoundPos.UpdateSelf = true;
                SoundPos.Transform.LocalPosition = LocalPos;
                WwiseContainer.trigger(Owner, StartSEHash, SoundPos);
            }
        }

        /// <summary>
        /// Ends the effect gracefully, spawns the element's finish effect when configured, then
        /// triggers the stop sound; the early return makes repeated calls on an idle Player do
        /// nothing.
        /// </summary>
        public void finish()
    {
        if (isPlaying == false)
            return;

        isPlaying = false;

            if (StartEffect != null)
            {
                StartEffect.finishAll();
                StartEffect = null;
            }

            if (Elem.isUseResourceOnFinish)
            {
                var finishEffect = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(
                    Owner, Elem.resourceOnFinish, via.vec3.Zero, via.Quaternion.Identity, Owner);
                finishEffect.addGroups(new string[]{ Elem.groupName });
            }

            Elem = null;
            stopTrigger();
        }

        /// <summary>
        /// Same as finish but stops the effect at once and spawns no finish effect.
        /// </summary>
        public void kill()
    {
        if (isPlaying == false)
            return;

        isPlaying = false;

        if (StartEffect != null)
        {
            StartEffect.killAll();
            StartEffect = null;
        }

            stopTrigger();
        }

        /// <summary>
        /// Stops only the start effect; no sound is triggered and no finish effect is spawned.
        /// </summary>
        public void onDestroy()
        {
            if (isPlaying == false)
                return;

            isPlaying = false;

            if (StartEffect != null)
            {
                StartEffect.onDestroyForEffectSystem();
                StartEffect = null;
            }
        }

        /// <summary>
        /// Triggers the stop sound at the same child object that started it, then disables its
        /// updates; clearing WwiseContainer makes any later call silent.
        /// </summary>
        private void stopTrigger()
        {
            if (WwiseContainer != null)
            {
                via.vec3 worldPos = MathEx.multiply(Owner.Transform.WorldMatrix, LocalPos);
                WwiseContainer.trigger(Owner, FinishSEHash, SoundPos);
                SoundPos.UpdateSelf = false;
            }
            WwiseContainer = null;
        }

        /// <summary>
        /// Set by start and cleared by finish, kill and onDestroy; update relies on it to pick idle
        /// players.
        /// </summary>
        public bool isPlaying { get; private set; }

        private via.GameObject Owner;
        private app.EPVExpertPartsDamageData.PartsDamageElement Elem;
        private app.CreatedEffectContainer StartEffect;

        private WwiseContainerApp WwiseContainer;
        private via.GameObject SoundPos;
        private via.vec3 LocalPos = via.vec3.Zero;
    }

    /// <summary>
    /// Null while nothing is running; set only in update and cleared only by stopCommon.
    /// </summary>
    private app.EPVExpertPartsDamageData.DamageTypeEnum? CurrentType = null;
    private System.Collections.Generic.List<app.EPVExpertPartsDamageData.DamagePartsEnum> RequestedParts = new System.Collections.Generic.List<app.EPVExpertPartsDamageData.DamagePartsEnum>();
    private System.Collections.Generic.List<via.vec3> RequestedPositions = new System.Collections.Generic.List<via.vec3>();

    private app.EPVExpertPartsDamageData.DamageTypeEnum? RequestedType = null;

    /// <summary>
    /// Maps the hit shape's part and side to a DamagePartsEnum; returns null when the collidable
    /// has no ShapeUserData, when a limb has no resolvable side, or when the part is not listed.
    /// </summary>
    private System.Nullable<app.EPVExpertPartsDamageData.DamagePartsEnum> getDamageParts(app.Collision.HitInfo info)
    {
        app.Collision.ShapeUserData shapeData = info.DamageCollidable.UserData as app.Collision.ShapeUserData;
        if (shapeData == null)
        {
            via.debug.warningLine("EPVExpertPartsDamage: Anywhere 設定のない" + owner.Name + " で部位情報のない当たりにヒットしたため、効果をキャンセルします。");
            return null;
        }

        app.Collision.SideType side = app.Collision.SideType.None;
        // FixR and FixL fix the side; Auto derives it from the hit point; any other SideCalc
        // leaves the side as None.
        switch (shapeData.SideCalc)
        {
            case app.Collision.ShapeUserData.SideCalcType.FixR:
            {
                side = app.Collision.SideType.Right;
            }
            break;
            case app.Collision.ShapeUserData.SideCalcType.FixL:
            {
                side = app.Collision.SideType.Left;
            }
            break;
            case app.Collision.ShapeUserData.SideCalcType.Auto:
            {
                // The hit point is moved into DamageJointA's local space and a non-negative x
                // counts as Left, e.g. x = 0.2 or 0 gives Left and x = -0.1 gives Right.
                via.vec3 localPos = MathEx.transform(info.Position, MathEx.inverse(info.DamageJointA.WorldMatrix));
                if (localPos.x >= 0)
                {
                    side = app.Collision.SideType.Left;
                }
                else
                {
                    side = app.Collision.SideType.Right;
                }
            }
            break;
        }
        bool isL = side == app.Collision.SideType.Left;
        bool isR = side == app.Collision.SideType.Right;
        bool bPartsWarning = false;

        // Head, chest, stomach and the user parts ignore the side; arm and leg parts need Left or
        // Right and otherwise raise the error below.
        switch (shapeData.Parts)
        {
            case app.Collision.PartsType.Stomach:
                return app.EPVExpertPartsDamageData.DamagePartsEnum.Stomach;
            case app.Collision.PartsType.Chest:
                return app.EPVExpertPartsDamageData.DamagePartsEnum.Chest;
            case app.Collision.PartsType.Head:
                return app.EPVExpertPartsDamageData.DamagePartsEnum.Head;
            case app.Collision.PartsType.ArmLower:
            {
                if (isL)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.LeftLowerArm;
                }
                if (isR)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.RightLowerArm;
                }
                bPartsWarning = true;
            }
            break;
            case app.Collision.PartsType.ArmUpper:
            {
                if (isL)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.LeftUpperArm;
                }
                if (isR)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.RightUpperArm;
                }
                bPartsWarning = true;
            }
            break;
            case app.Collision.PartsType.LegShin:
            {
                if (isL)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.LeftShin;
                }
                if (isR)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.RightShin;
                }
                bPartsWarning = true;
            }
            break;
            case app.Collision.PartsType.LegThigh:
            {
                if (isL)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.LeftThigh;
                }
                if (isR)
                {
                    return app.EPVExpertPartsDamageData.DamagePartsEnum.RightThigh;
                }
                bPartsWarning = true;
            }
            break;

            case app.Collision.PartsType.User00: return app.EPVExpertPartsDamageData.DamagePartsEnum.User0;
            case app.Collision.PartsType.User01: return app.EPVExpertPartsDamageData.DamagePartsEnum.User1;
            case app.Collision.PartsType.User02: return app.EPVExpertPartsDamageData.DamagePartsEnum.User2;
            case app.Collision.PartsType.User03: return app.EPVExpertPartsDamageData.DamagePartsEnum.User3;
            case app.Collision.PartsType.User04: return app.EPVExpertPartsDamageData.DamagePartsEnum.User4;
            case app.Collision.PartsType.User05: return app.EPVExpertPartsDamageData.DamagePartsEnum.User5;
            case app.Collision.PartsType.User06: return app.EPVExpertPartsDamageData.DamagePartsEnum.User6;
            case app.Collision.PartsType.User07: return app.EPVExpertPartsDamageData.DamagePartsEnum.User7;
            case app.Collision.PartsType.User08: return app.EPVExpertPartsDamageData.DamagePartsEnum.User8;
            case app.Collision.PartsType.User09: return app.EPVExpertPartsDamageData.DamagePartsEnum.User9;
            case app.Collision.PartsType.User10: return app.EPVExpertPartsDamageData.DamagePartsEnum.User10;
            case app.Collision.PartsType.User11: return app.EPVExpertPartsDamageData.DamagePartsEnum.User11;
            case app.Collision.PartsType.User12: return app.EPVExpertPartsDamageData.DamagePartsEnum.User12;
            case app.Collision.PartsType.User13: return app.EPVExpertPartsDamageData.DamagePartsEnum.User13;
            case app.Collision.PartsType.User14: return app.EPVExpertPartsDamageData.DamagePartsEnum.User14;
            case app.Collision.PartsType.User15: return app.EPVExpertPartsDamageData.DamagePartsEnum.User15;
            case app.Collision.PartsType.User16: return app.EPVExpertPartsDamageData.DamagePartsEnum.User16;
            case app.Collision.PartsType.User17: return app.EPVExpertPartsDamageData.DamagePartsEnum.User17;
            case app.Collision.PartsType.User18: return app.EPVExpertPartsDamageData.DamagePartsEnum.User18;
            case app.Collision.PartsType.User19: return app.EPVExpertPartsDamageData.DamagePartsEnum.User19;
        }
        // Part types absent from the switch fall through to null without any message.
        if (bPartsWarning)
        {
            via.debug.errorLine("EPVExpertPartsDamage: " + owner.Name + " の " + shapeData.Parts + " の左右設定がないため、効果を出せません");
        }

        return null;
    }

    /// <summary>
    /// Lazily yields, in data order, every element of every data set of the given type that lists
    /// the part; the scan runs only as update's foreach consumes it.
    /// </summary>
    private System.Collections.Generic.IEnumerable<EPVExpertPartsDamageData.PartsDamageElement> getTargetElements(app.EPVExpertPartsDamageData.DamageTypeEnum type, app.EPVExpertPartsDamageData.DamagePartsEnum parts)
    {
        for (uint i = 0; i < getDataNum(); ++i)
        {
            var data = getData(i);
            if (data.damageType != type)
                continue;

            foreach (EPVExpertPartsDamageData.PartsDamageElement e in data)
            {
                if (!e.ContainsParts(parts))
                    continue;

                yield return e;
            }
        }
    }

    /// <summary>
    /// Fire is checked first, so an attack carrying both attributes counts as Fire.
    /// </summary>
    private app.EPVExpertPartsDamageData.DamageTypeEnum? getTargetType(app.Collision.AttackUserData data)
    {
        if (data.isAttribute(app.Collision.AttackUserData.Attribute.AttrFire))
        {
            return app.EPVExpertPartsDamageData.DamageTypeEnum.Fire;
        }
        if (data.isAttribute(app.Collision.AttackUserData.Attribute.AttrAcid))
        {
            return app.EPVExpertPartsDamageData.DamageTypeEnum.Acid;
        }
        return null;
    }

    /// <summary>
    /// Maps a single attribute for finish; any value other than AttrFire or AttrAcid gives null.
    /// </summary>
    private app.EPVExpertPartsDamageData.DamageTypeEnum? getTargetType(app.Collision.AttackUserData.Attribute attr)
    {
        switch (attr)
        {
            case app.Collision.AttackUserData.Attribute.AttrFire:
            {
                return app.EPVExpertPartsDamageData.DamageTypeEnum.Fire;
            }
            case app.Collision.AttackUserData.Attribute.AttrAcid:
            {
                return app.EPVExpertPartsDamageData.DamageTypeEnum.Acid;
            }
        }
        return null;
    }

    /// <summary>
    /// Taken from the owner's game object in awake; when null, players skip all sound work.
    /// </summary>
    private WwiseContainerApp WwiseContainer;

    /// <summary>
    /// Start and stop sound event hashes, computed once and shared by all instances.
    /// </summary>
    private static readonly uint StartSEHash = via.str.makeHash("SND_DF_EM_DMG_ATTRIBUTION");
    private static readonly uint FinishSEHash = via.str.makeHash("SND_DF_STOP_EM_DMG_ATTRIBUTION");

    /// <summary>
    /// Raised by setEnableDamageType and consumed and reset by each update.
    /// </summary>
    private bool IsEnableFire = false;
    private bool IsEnableAcid = false;

    /// <summary>
    /// Armed by requestAutoFinish, polled in update and cleared by stopCommon.
    /// </summary>
    private TinyTimer AutoFinishTimer = new TinyTimer();
}
}
