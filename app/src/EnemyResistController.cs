/*
 * Tracks an enemy's resistance state: it picks a resistance parameter by rank, copies that
 * parameter's per-type units into the controller, drains part health when hits are applied,
 * recovers it over time, and hides or shows mesh parts when a Lost-type part breaks. initialize
 * must run first, because every other method reads the cloned units, the mesh list and the enemy
 * status it sets up. The apply overloads route through calcRate, which filters parts by resist
 * type and part bit mask and applies damage to them. update runs each frame to advance recovery
 * timers and clear isThisMoment flags. getRate, hasResistType and getResistFailUnits read the
 * resulting state, and the reset methods restore health and mesh visibility.
 */
using System;
using System.Collections.Generic;
using app.Collision;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    ///     敵耐性関連のパラメータ定義リスト
    /// </summary>
    [Serializable]
    public class EnemyResistParameterHolder : UserData
    {
        [DataMember]
        [Description( "外部から指定する際のエイリアス" )]
        public string Alias;

        /// <summary>
        /// currentResistParameter returns this when no unit's Rank is at or below the requested
        /// rank.
        /// </summary>
        [DataMember]
        private EnemyResistParameter DefaultResistParameter; // Rankによる変更がない場合に使うパラメータ

        /// <summary>
        /// The list need not be sorted, because currentResistParameter keeps the highest Rank that
        /// qualifies.
        /// </summary>
        [DataMember]
        private List<Unit> Units = new List<Unit>();

        /// <summary>
        ///     現在有効なリストを取得します
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public EnemyResistParameter currentResistParameter( int rank )
        {
            var rt = DefaultResistParameter;
            var level = 0;
            foreach ( var it in Units )
            {
                // Example with rank 5 and Units of Rank 3, 7 and 1: Rank 3 qualifies and level
                // becomes 3; Rank 7 fails because 5 < 7; Rank 1 fails because level 3 > 1. The
                // Rank 3 parameter is returned. Since the test uses <=, a later unit with an equal
                // Rank wins, and a Rank 0 unit replaces the default because level starts at 0.
                if ( rank >= it.Rank && level <= it.Rank )
                {
                    level = it.Rank;
                    rt = it.ResistParameter;
                }
            }

            return rt;
        }

        /// <summary>
        ///     敵タイプ毎の呼び出しに使用するパラメータ
        /// </summary>
        [Serializable]
        public class Unit
        {
            /// <summary>
            /// Threshold from 0 to 9: this unit applies once the requested rank reaches it.
            /// </summary>
            [DataMember]
            [Slider( 0, 9 )]
            public int Rank;

            [DataMember]
            public EnemyResistParameter ResistParameter;
        }
    }

    /// <summary>
    /// Runtime resistance state for one enemy; all health changes land in its own copies of the
    /// parameter units.
    /// </summary>
    public class EnemyResistController
    {
        /// <summary>
        ///     適用結果のデータ群
        /// </summary>
        public class ResultUnit
        {
            /// <summary>
            ///     部位エイリアス
            /// </summary>
            public string alias;

            /// <summary>
            ///     部位
            /// </summary>
            public EnemyResistParameter.EnemyResistParts partsType;
        }

        /// <summary>
        /// Source parameter for lookups such as part mapping, weak points, damage rates and Lost
        /// influences; when it is null, most queries return neutral values.
        /// </summary>
        private EnemyResistParameter currentParameter;
        /// <summary>
        /// May be null; when present, its IsDead and IsGrapple change the results.
        /// </summary>
        private EnemyStatus enemyStatus;
        /// <summary>
        /// Index 0 is the owner's own mesh, followed by one entry per parameter.meshNames name in
        /// order; lostParam.meshIndex indexes this list.
        /// </summary>
        private List<via.render.Mesh> meshList = new List<via.render.Mesh>();

        /// <summary>
        /// Units cloned from the parameter in initialize; damage, recovery and resets mutate these
        /// rather than the parameter's own units.
        /// </summary>
        private List<EnemyResistParameter.Unit> units =
            new List<EnemyResistParameter.Unit>();

        /// <summary>
        ///     初期化
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="parameter"></param>
        public void initialize( GameObject owner, EnemyResistParameter parameter )
        {
            // Clearing first lets initialize run again without piling up units from an earlier
            // call.
            units.Clear();
            currentParameter = parameter;
            if ( parameter != null )
            {
                parameter.units.ForEach( param =>
                {
                    var data = new EnemyResistParameter.Unit();
                    // Each source unit is cloned into a new Unit that the controller owns.
                    param.clone( data );
                    this.units.Add( data );
                } );
            }

            enemyStatus = owner.getComponent<app.EnemyStatus>();

            // デフォルトのメッシュを確保
            meshList.Clear();
            var selfMesh = owner.getComponent<via.render.Mesh>();

            // メッシュを登録
            if ( selfMesh == null )
            {
                // An owner without a mesh returns here, so meshList stays empty and no child
                // meshes are collected.
                return;
            }

            // The owner mesh goes in first so that it sits at index 0.
            meshList.Add( selfMesh );

            // 部位毎を確保
            if ( parameter != null )
            {
                parameter.meshNames.ForEach( name =>
                {
                    var go = Util.findChildRecursively( owner, name );
                    // Entries are added in meshNames order to keep meshIndex values aligned. A
                    // child without a Mesh adds null, which the reset and apply loops skip.
                    meshList.Add( go.getComponent<via.render.Mesh>() );
                } );
            }
        }

        public void update()
        {
            foreach ( var unit in units )
            {
                foreach ( var parts in unit.parts )
                {
                    // Keeps the timer value from before this frame's decrement, so the transition
                    // check below can detect the frame on which the timer reaches zero.
                    var timer = parts.autoRecoveryTimer;
                    var health = parts.currentHealthUnit();
                    if ( parts.autoRecoveryTimer <= 0.0f )
                    {
                        // Health recovers only while the timer is zero and is capped at healthMax.
                        // Example: with curePerSecond 10, 0.5 s elapsed and health 97 of 100,
                        // health would be 102, so it is clamped to 100.
                        parts.health += health.curePerSecond * Application.ElapsedSecond;
                        if ( parts.health >= health.healthMax )
                        {
                            parts.health = health.healthMax;
                        }
                    }

                    parts.autoRecoveryTimer -= Application.ElapsedSecond;
                    if ( parts.autoRecoveryTimer <= 0.0f )
                    {
                        parts.autoRecoveryTimer = 0.0f;
                    }

                    // Fires once, on the frame the timer drops from positive to zero, if auto
                    // recovery is on. It moves to the next health stage and refills health.
                    if ( parts.autoRecoveryTimer <= 0.0f && timer > 0.0f &&
                         parts.isUseAutoRecovery )
                    {
                        // Example with 3 stages at index 2: the index becomes 3, which is >= 3, so
                        // it goes back to 0 when looping and otherwise stays at 2.
                        if ( ++parts.healthUnitCurrentIndex >= parts.healthUnits.Count )
                        {
                            parts.healthUnitCurrentIndex =
                                parts.isLoopUnit ? 0 : parts.healthUnits.Count - 1;
                        }

                        if ( parts.healthUnits.Count == 0 )
                        {
                            // With no stages, the branch above leaves -1 when not looping, so the
                            // index is forced to 0.
                            parts.healthUnitCurrentIndex = 0;
                        }

                        parts.health = parts.currentHealthUnit().healthMax;
                    }

                    // Cleared for every part each frame, so getResistFailUnits only sees flags
                    // raised since the last update.
                    parts.isThisMoment = false;
                }
            }
        }

        /// <summary>
        ///     弱点かどうかを判定する
        /// </summary>
        /// <param name="damageInfo"></param>
        /// <returns></returns>
        public bool isWeakPoint( HitController.DamageInfo damageInfo )
        {
            if ( currentParameter == null )
            {
                // Without a parameter, no hit counts as a weak point.
                return false;
            }

            return currentParameter.isWeakPoint( damageInfo );
        }

        /// <summary>
        ///     全使用部位の中で最も弱い体力割合を取得します
        /// </summary>
        /// <param name="partsType"></param>
        /// <param name="resistType"></param>
        public float getRate( EnemyResistParameter.EnemyResistParts partsType,
            EnemyResistParameter.EnemyResistType resistType )
        {
            var list =
                new List<EnemyResistParameter.PartsUnit>();

            // Collects every in-use part of this resist type whose mask includes partsType, across
            // all units.
            getPartsUnits( partsType, resistType, ref list );
            if ( list == null || list.Count == 0 )
            {
                // A return of 0 covers both cases: no matching parts and fully depleted parts.
                return 0.0f;
            }

            float rt = 1.0f;
            foreach ( var unit in list )
            {
                // Example: health 30 of healthMax 120 gives 0.25. The lowest fraction across all
                // matching parts is kept.
                var rate = unit.health / unit.currentHealthUnit().healthMax;
                if ( rt >= rate )
                {
                    rt = rate;
                }

                if ( enemyStatus != null && enemyStatus.IsDead )
                {
                    // A dead enemy reports 0 whatever the parts' health is.
                    rt = 0.0f;
                }
            }

            return rt;
        }

        private EnemyResistParameter.PartsUnit getPartsUnit( EnemyResistParameter.EnemyResistParts partsType,
            EnemyResistParameter.EnemyResistType resistType )
        {
            var list =
                new List<EnemyResistParameter.PartsUnit>();

            // Returns the first matching part in unit order, or null when none match.
            getPartsUnits( partsType, resistType, ref list );
            if ( list.Count == 0 )
            {
                return null;
            }

            return list[0];
        }

        private void getPartsUnits( EnemyResistParameter.EnemyResistParts partsType,
            EnemyResistParameter.EnemyResistType resistType, string alias,
            ref List<EnemyResistParameter.PartsUnit> list )
        {
            foreach ( var unit in units )
            {
                if ( unit.resistType != resistType )
                {
                    continue; //破壊タイプが違うなら、スルー
                }

                foreach ( var parts in unit.parts )
                {
                    if ( parts.isUse == false
                         || parts.alias != alias
                         || ( parts.partsTypes & ( 1 << (int)partsType ) ) <= 0 )
                    {
                        continue;
                    }

                    list.Add( parts );
                }
            }
        }

        private void getPartsUnits( EnemyResistParameter.EnemyResistParts partsType,
            EnemyResistParameter.EnemyResistType resistType,
            ref List<EnemyResistParameter.PartsUnit> list )
        {
            foreach ( var unit in units )
            {
                if ( unit.resistType != resistType )
                {
                    continue; //破壊タイプが違うなら、スルー
                }

                foreach ( var parts in unit.parts )
                {
                    // Same filter as the alias overload, but without the alias test.
                    if ( parts.isUse == false
                         || ( parts.partsTypes & ( 1 << (int)partsType ) ) <= 0 )
                    {
                        continue;
                    }

                    list.Add( parts );
                }
            }
        }

        /// <summary>
        ///     耐性度を算出する
        /// </summary>
        /// <param name="partsType">破壊箇所</param>
        /// <param name="resistType">耐性の種類</param>
        /// <param name="damageInfo">ダメージ情報</param>
        /// <param name="rate">ダメージ値（0～1）</param>
        /// <param name="stun">スタンによるダメージ</param>
        /// <param name="name">部位指定用の文字列</param>
        private float calcRate( EnemyResistParameter.EnemyResistParts partsType,
            EnemyResistParameter.EnemyResistType resistType, HitController.DamageInfo damageInfo,
            float rate, float stun, string name = "" )
        {
            // 設定がない場合は1.0を返却
            if ( currentParameter == null )
            {
                // With no parameter, every hit counts as withstood, because the returned 1.0 is
                // greater than 0.
                return 1.0f;
            }

            var list =
                new List<EnemyResistParameter.PartsUnit>();
            // An empty name turns off alias filtering; any other name limits the hit to parts with
            // that exact alias.
            if ( name == "" )
            {
                getPartsUnits( partsType, resistType, ref list );
            }
            else
            {
                getPartsUnits( partsType, resistType, name, ref list );
            }

            // 影響
            if ( resistType == EnemyResistParameter.EnemyResistType.Lost )
            {
                // A Lost hit also spreads damage to the Lost parts of each part type the influence
                // lists, scaled by influence.rate times rate (0.5 × 0.8 = 0.4, for example). This
                // happens before the hit's own parts are handled, and even when no parts match the
                // hit.
                var influence = currentParameter.findLostPartsInfluence( partsType );
                if ( influence != null )
                {
                    influence.partsTypes.ForEach( p =>
                    {
                        var newRate =
                            new List<EnemyResistParameter.PartsUnit>();
                        getPartsUnits( p, EnemyResistParameter.EnemyResistType.Lost, ref newRate );
                        newRate.ForEach( u =>
                        {
                            u.applyInfluence( damageInfo, stun, influence.rate * rate );
                        } );
                    } );
                }
            }

            if ( list == null || list.Count == 0 )
            {
                // With no matching parts, non-Lost types return the parameter's defaultResistRate,
                // while Lost returns 1.0, so the hit counts as withstood and no mesh is removed.
                if ( resistType != EnemyResistParameter.EnemyResistType.Lost )
                {
                    return currentParameter.defaultResistRate;
                }

                return 1.0f;
            }

            var rt = 1.0f;
            if ( enemyStatus != null && enemyStatus.IsDead )
            {
                // A dead enemy gives 0, which counts as broken. For Lost, one part whose evaluate
                // returns 0 switches the result back to 1.0, so no mesh change follows.
                rt = 0.0f;

                // ロストの場合はTrue
                if ( resistType == EnemyResistParameter.EnemyResistType.Lost )
                {
                    foreach ( var unit in list )
                    {
                        if ( unit.evaluate( damageInfo, stun, rate ) == 0.0f )
                        {
                            rt = 1.0f; //未適用
                            break;
                        }
                    }
                }
            }
            else
            {
                // ダメージを与える
                foreach ( var unit in list )
                {
                    // Every matching part takes damage, even after the result has reached 0. The
                    // result is the lowest rate among results not flagged isAlready. Example:
                    // results of 0.6 and 0.0, both unflagged, give 0, so applyImpl returns false.
                    var result = unit.applyDamage( damageInfo, stun, rate );
                    if ( rt >= result.rate && result.isAlready == false )
                    {
                        rt = result.rate;
                    }
                }
            }

            return rt;
        }

        /// <summary>
        ///     指定した耐性タイプで使用中の部位があるかを返します
        /// </summary>
        /// <param name="resistType"></param>
        /// <returns></returns>
        public bool hasResistType( EnemyResistParameter.EnemyResistType resistType )
        {
            foreach ( var unit in units )
            {
                // Only the first unit with this resist type is checked. It counts as present if
                // any of its parts is in use, and later units of the same type are ignored.
                if ( unit.resistType == resistType )
                {
                    var result = false;
                    foreach ( var parts in unit.parts )
                    {
                        result |= parts.isUse;
                    }

                    return result;
                }
            }

            return false;
        }

        /// <summary>
        ///     指定した耐性タイプの情報をリセットします
        ///     主に、再デッド関連を気を付けてください
        /// </summary>
        /// <param name="resistType"></param>
        public void reset( EnemyResistParameter.EnemyResistType resistType,
            bool isResetIndex = false )
        {
            //すべての部位をリセット
            foreach ( var unit in units )
            {
                if ( unit.resistType != resistType )
                {
                    continue; //破壊タイプが違うなら、スルー
                }

                foreach ( EnemyResistParameter.EnemyResistParts it in
                    Enum.GetValues( typeof(EnemyResistParameter.EnemyResistParts) ) )
                {
                    // Resets every part value with isResetLost forced to true. The inner reset
                    // loops over all units of this type itself, so k matching units repeat the
                    // same work k times.
                    reset( it, resistType, true, isResetIndex );
                }
            }
        }

        /// <summary>
        ///     指定した部位のみリセットします
        /// </summary>
        /// <param name="partsType"></param>
        /// <param name="resistType"></param>
        public void reset( EnemyResistParameter.EnemyResistParts partsType,
            EnemyResistParameter.EnemyResistType resistType, bool isResetLost,
            bool isResetIndex )
        {
            // リセットする
            foreach ( var unit in units )
            {
                if ( unit.resistType != resistType )
                {
                    continue; //破壊タイプが違うなら、スルー
                }

                foreach ( var parts in unit.parts )
                {
                    // Parts whose mask does not include this part value are left untouched.
                    if ( ( parts.partsTypes & ( 1 << (int)partsType ) ) == 0 )
                    {
                        continue; //部位が違うならスルー
                    }

                    //0以下は１にする
                    parts.healthUnits.ForEach( param =>
                    {
                        if ( param.healthMax <= 0 )
                        {
                            // Raising non-positive maxima to 1 keeps the health divisions in
                            // getRate and getResistFailUnits away from zero. This changes the
                            // controller's copied stages.
                            param.healthMax = 1; //0なら1へ
                        }
                    } );

                    if ( isResetIndex )
                    {
                        // Without an index reset, the refill below uses the part's current stage
                        // rather than the first one.
                        parts.healthUnitCurrentIndex = 0;
                    }

                    parts.health = parts.currentHealthUnit().healthMax;
                    parts.isThisMoment = false;
                    // With the timer at 0, update's stage advance cannot fire, because that needs
                    // a positive timer on the previous frame.
                    parts.autoRecoveryTimer = 0.0f;

                    // リセットすします
                    if ( resistType == EnemyResistParameter.EnemyResistType.Lost )
                    {
                        if ( isResetLost )
                        {
                            foreach ( var lost in parts.lostParam )
                            {
                                var mesh = meshList[lost.meshIndex];
                                if ( mesh == null )
                                {
                                    continue;
                                }

                                lost.isCompleted = false;
                                // Undoes apply's Lost mesh change: partsOffNo parts are shown
                                // again, partsOnNo parts are hidden, and isCompleted is cleared so
                                // the part can break again.
                                lost.partsOffNo.ForEach( n => { mesh.PartsEnable[n] = true; } );
                                lost.partsOnNo.ForEach( n => { mesh.PartsEnable[n] = false; } );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     リセットします
        /// </summary>
        /// <param name="isResetLost"></param>
        /// <param name="isResetIndex"></param>
        public void resetAll( bool isResetLost = true, bool isResetIndex = true )
        {
            foreach ( var unit in units )
            {
                // The unit's own reset runs first. The nested loops then reset every part value
                // for every resist type, and the per-part reset filters by type itself, so the
                // outer loop only repeats the work once per unit.
                unit.reset();
                foreach ( EnemyResistParameter.EnemyResistParts parts in
                    Enum.GetValues( typeof(EnemyResistParameter.EnemyResistParts) ) )
                {
                    foreach ( EnemyResistParameter.EnemyResistType resist in
                        Enum.GetValues( typeof(EnemyResistParameter.EnemyResistType) ) )
                    {
                        reset( parts, resist, isResetLost, isResetIndex );
                    }
                }
            }
        }

        /// <summary>
        ///     耐性をダメージを適用し、被ダメージ倍率を算出する
        /// </summary>
        /// <param name="damageInfo"></param>
        /// <param name="resistType"></param>
        /// <param name="rate"></param>
        /// <param name="parts"></param>
        /// <returns></returns>
        private bool applySimple( HitController.DamageInfo damageInfo,
            EnemyResistParameter.EnemyResistType resistType, float rate,
            out EnemyResistParameter.EnemyResistParts parts )
        {
            // parts gets a value on every path; when there is no parameter the units are empty, so
            // the Lost branch in apply finds nothing for Chest.
            parts = EnemyResistParameter.EnemyResistParts.Chest;
            if ( currentParameter == null )
            {
                return false;
            }

            // Maps the hit's collision part and side to a resist part, then uses the hit's StunMax
            // as the stun amount.
            parts = currentParameter.findResistParts( damageInfo.Parts, damageInfo.Side );

            return applyImpl( damageInfo, resistType, rate, parts, damageInfo.StunMax );
        }

        /// <summary>
        ///     部位とスタン値を指定して適用します
        /// </summary>
        /// <param name="damageInfo"></param>
        /// <param name="resistType"></param>
        /// <param name="rate"></param>
        /// <param name="parts"></param>
        /// <param name="stun"></param>
        /// <returns></returns>
        private bool applyMulti( HitController.DamageInfo damageInfo,
            EnemyResistParameter.EnemyResistType resistType, float rate,
            EnemyResistParameter.EnemyResistParts parts, float stun )
        {
            // Same as applySimple, but the caller supplies the resist part and the stun amount
            // directly.
            return applyImpl( damageInfo, resistType, rate, parts, stun );
        }

        private bool applyImpl( HitController.DamageInfo damageInfo,
            EnemyResistParameter.EnemyResistType resistType, float rate,
            EnemyResistParameter.EnemyResistParts parts, float stun )
        {
            // True means the hit was withstood (rate above zero); false means the part broke or
            // the enemy is dead.
            return calcRate( parts, resistType, damageInfo, rate, stun ) > 0.0f;
        }

        /// <summary>
        ///     耐性タイプ毎に耐え切れなかった部位の一覧
        /// </summary>
        public class MultiResistResultSet
        {
            /// <summary>
            /// Holds only the resist types that had at least one failure. A list can repeat a part
            /// when several collision parts map to it.
            /// </summary>
            public Dictionary<EnemyResistParameter.EnemyResistType,
                List<EnemyResistParameter.EnemyResistParts>> dict =
                new Dictionary<EnemyResistParameter.EnemyResistType, List<EnemyResistParameter.EnemyResistParts>>();
        }

        /// <summary>
        ///     投げは数値と部位による重ね掛けのために複数つかいたい
        /// </summary>
        /// <param name="damageInfo"></param>
        /// <param name="stunPartsByDamage"></param>
        /// <param name="rate"></param>
        /// <returns></returns>
        public MultiResistResultSet apply( HitController.DamageInfo damageInfo,
            Dictionary<Collision.PartsType, float> stunPartsByDamage, float rate )
        {
            if ( currentParameter == null )
            {
                // null means there is no parameter, while an empty set means nothing failed;
                // callers must tell the two apart.
                return null;
            }

            // Each type in this fixed order is applied for every collision entry, so one call can
            // damage the same resist part several times.
            var list = new List<EnemyResistParameter.EnemyResistType>()
            {
                EnemyResistParameter.EnemyResistType.Small,
                EnemyResistParameter.EnemyResistType.Middle,
                EnemyResistParameter.EnemyResistType.Large,
                EnemyResistParameter.EnemyResistType.BlownAway,
                EnemyResistParameter.EnemyResistType.Lost,
                EnemyResistParameter.EnemyResistType.Grapple
            };

            var rt = new MultiResistResultSet();
            foreach ( var resistType in list )
            {
                // 投げダメージは投げられている敵にのみダメージをあたえる
                if ( resistType == EnemyResistParameter.EnemyResistType.Grapple &&
                     enemyStatus != null &&
                     !enemyStatus.IsGrapple )
                {
                    // Grapple damage applies only when the enemy is grappled, or when there is no
                    // enemy status.
                    continue;
                }

                foreach ( var stun in stunPartsByDamage )
                {
                    var parts = currentParameter.findResistParts( stun.Key, damageInfo.Side );

                    // Every entry shares the same rate but uses its own value as the stun amount.
                    var result = applyMulti( damageInfo, resistType, rate, parts, stun.Value );
                    if ( result == false )
                    {
                        if ( !rt.dict.ContainsKey( resistType ) )
                        {
                            rt.dict.Add( resistType,
                                new List<EnemyResistParameter.EnemyResistParts>() );
                        }

                        // Lost failures recorded here do not hide meshes; only the single-hit
                        // apply does that.
                        rt.dict[resistType].Add( parts );
                    }
                }
            }

            return rt;
        }

        /// <summary>
        ///     耐性をダメージを適用し、被ダメージ倍率を算出する
        /// </summary>
        /// <param name="damageInfo"></param>
        /// <param name="resistType"></param>
        /// <param name="rate"></param>
        /// <param name="parts"></param>
        /// <returns></returns>
        public bool apply( HitController.DamageInfo damageInfo,
            EnemyResistParameter.EnemyResistType resistType, float rate,
            out EnemyResistParameter.EnemyResistParts parts )
        {
            var isApply = applySimple( damageInfo, resistType, rate, out parts );

            // 未適用であり、ロストの場合は
            if ( isApply == false &&
                 resistType == EnemyResistParameter.EnemyResistType.Lost )
            {
                var list =
                    new List<EnemyResistParameter.PartsUnit>();
                // After a failed Lost hit, every Lost part covering the resolved part has its mesh
                // changes applied.
                getPartsUnits( parts, EnemyResistParameter.EnemyResistType.Lost, ref list );
                if ( list == null )
                {
                    return isApply;
                }

                foreach ( var parts_unit in list )
                {
                    // ロストの場合はメッシュを消すだけ
                    foreach ( var lost in parts_unit.lostParam )
                    {
                        var mesh = meshList[lost.meshIndex];
                        // isCompleted keeps a part's mesh swap from running twice; a null mesh
                        // entry is skipped.
                        if ( lost.isCompleted || mesh == null )
                        {
                            continue;
                        }

                        lost.isCompleted = true;
                        // Hides the partsOffNo parts and shows the partsOnNo parts, the reverse of
                        // reset.
                        lost.partsOffNo.ForEach( n => { mesh.PartsEnable[n] = false; } );
                        lost.partsOnNo.ForEach( n => { mesh.PartsEnable[n] = true; } );
                    }
                }
            }

            return isApply;
        }

        /// <summary>
        ///     ダメージ倍率を計算する
        /// </summary>
        /// <param name="damageInfo"></param>
        /// <returns></returns>
        public float calcDamageRate( HitController.DamageInfo damageInfo )
        {
            if ( currentParameter == null )
            {
                return 1.0f;
            }

            var parts =
                currentParameter.findResistParts( damageInfo.Parts, damageInfo.Side );
            // The first damage-rate unit that matches both the hit part and the weapon wins, so
            // the order of units matters.
            foreach ( var unit in currentParameter.damageRateUnits )
            {
                var hitParts = false;
                for ( var eParts = 0;
                    eParts <
                    Enum.GetNames( typeof(EnemyResistParameter.EnemyResistParts) ).Length;
                    eParts++ )
                {
                    // The loop checks whether bit (int)parts is set in the unit's mask, limited to
                    // the range of enum values.
                    if ( ( unit.partsTypes & ( 1 << eParts ) ) <= 0 )
                    {
                        continue;
                    }

                    if ( eParts == (int)parts )
                    {
                        hitParts = true;
                        break;
                    }
                }

                if ( !hitParts )
                {
                    continue;
                }

                var hitWeapon = false;
                {
                    foreach ( var it in damageInfo.AttackGameObjectList )
                    {
                        var bullet = it.getComponent<BulletBase>();
                        var bomb = it.getComponent<Bomb>();
                        // A bullet is matched by its owner weapon's ID bit (weaponID 3 tests mask
                        // 8); a miss moves on to the next attacking object.
                        if ( bullet )
                        {
                            if ( ( unit.weaponIDs & ( 1 <<
                                                      (int)bullet.ownerWeapon
                                                          .weaponID ) ) <= 0 )
                            {
                                continue;
                            }

                            hitWeapon = true;
                            break;
                        }
                        else if ( bomb )
                        {
                            // A bomb matches any unit whatever its weaponIDs.
                            hitWeapon = true;
                            break;
                        }

                        var weapon = it.getComponent<Weapon>();
                        if ( weapon == null )
                        {
                            // An object with none of these components ends the search, so objects
                            // after it are not checked.
                            break;
                        }

                        if ( ( unit.weaponIDs & ( 1 << (int)weapon.weaponID ) ) >
                             0 )
                        {
                            hitWeapon = true;
                            break;
                        }
                    }
                }

                if ( hitWeapon )
                {
                    return unit.rate;
                }
            }

            // With no match, damage is left unscaled.
            return 1.0f;
        }

        /// <summary>
        ///     失敗情報を再取得します。
        /// </summary>
        /// <param name="list"></param>
        public void getResistFailUnits( ref List<ResultUnit> list )
        {
            foreach ( var unit in units )
            {
                foreach ( var parts in unit.parts )
                {
                    // Matches parts flagged during this frame whose health has reached zero or
                    // below.
                    if ( parts.isThisMoment
                         && parts.health / parts.currentHealthUnit().healthMax <= 0.0f )
                    {
                        for ( var i = 0; i < Enum.GetNames(
                                  typeof(EnemyResistParameter.EnemyResistParts) ).Length; i++ )
                        {
                            // Adds one entry per bit set in the mask, so a part covering two part
                            // values adds two entries. The list is appended to, not cleared.
                            if ( ( parts.partsTypes & ( 1 << i ) ) <= 0 )
                            {
                                continue;
                            }

                            list.Add( new ResultUnit
                            {
                                alias = parts.alias,
                                partsType = (EnemyResistParameter.EnemyResistParts)i
                            } );
                        }
                    }
                }
            }
        }
    }
}
