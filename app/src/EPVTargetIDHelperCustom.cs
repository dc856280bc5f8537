/*
 * Decides whether an effect element's target ID string applies to a game object, and lists the IDs
 * an element may pick. The base class matches by a substring of the object's name. The custom
 * class first maps bullets to synthetic IDs or to their owning weapon, then compares WeaponID
 * names by weapon category, and falls back to the name match only for IDs that do not parse as
 * WeaponID. The debug string follows the same mapping, so it shows the ID an object would match.
 */
using System.Collections.Generic;

namespace app
{
    public class EPVTargetIDHelper
    {
        /// <summary>
        /// The base class offers no candidates.
        /// </summary>
        public virtual List<string> getCandidates(System.Type dataType)
        {
            return new List<string>();
        }

        /// <summary>
        /// Blank or whitespace IDs never match; otherwise a case-sensitive substring of the object
        /// name matches, e.g. the ID Gun matches an object named Handgun_G17.
        /// </summary>
        public virtual bool isTarget(string id, via.GameObject go, System.Type dataType)
        {
            if (string.IsNullOrWhiteSpace(id)) return false;
            return go.Name.Contains(id);
        }

        public virtual string getTargetIDStringForDebug(via.GameObject go, System.Type dataType)
        {
            return go.Name;
        }
    }

    public class EPVTargetIDHelperCustom : EPVTargetIDHelper
    {
        /// <summary>
        /// Synthetic IDs for L-type handgun bullets, flame and acid grenade bullets, and a
        /// muzzle-flash ID gated by the birthday flag.
        /// </summary>
        private static readonly string HandgunLId = "HandgunL";
        private static readonly string GrenadeFireId = "GrenadeFire";
        private static readonly string GrenadeAcidId = "GrenadeAcid";
        private static readonly string BirthdayId = "Birthday";

        /// <summary>
        /// Every WeaponID name except the listed ones and Num, plus the three bullet IDs, plus
        /// Birthday for muzzle flash data, sorted alphabetically. Individual handguns and shotguns
        /// are left out while the Handgun and ShotGun IDs stay, and isSameWeaponCategory lets those
        /// category IDs cover the individual ones.
        /// </summary>
        public override List<string> getCandidates(System.Type dataType)
        {
            List<string> list = new List<string>();

            foreach (WeaponID weaponId in System.Enum.GetValues(typeof(WeaponID)))
            {
                switch (weaponId)
                {
                    case WeaponID.Handgun_M19:
                    case WeaponID.Handgun_G17:
                    case WeaponID.Handgun_MPM:
                    case WeaponID.Shotgun_M37:
                    case WeaponID.Shotgun_M37S:
                    case WeaponID.Shotgun_DB:
                    case WeaponID.GrenadeLauncher:
                    case WeaponID.Glasses:
                    case WeaponID.HandLight:
                    case WeaponID.ChainCutter:
                    case WeaponID.Lantern:
                    case WeaponID.Num:
                        continue;
                    default:
                        list.Add(weaponId.ToString());
                        break;
                }
            }

            list.Add(HandgunLId);
            list.Add(GrenadeFireId);
            list.Add(GrenadeAcidId);

            if (dataType == typeof(EPVExpertMuzzleFlushData))
            {
                list.Add(BirthdayId);
            }

            list.Sort();

            return list;
        }

        /// <summary>
        /// For muzzle flash data, the Birthday ID ignores the object and follows
        /// BirthdayGameMaster.PlayBirthday.
        /// </summary>
        public override bool isTarget(string id, via.GameObject go, System.Type dataType)
        {
            if (dataType == typeof(EPVExpertMuzzleFlushData))
            {
                if (BirthdayId == id)
                {
                    return BirthdayGameMaster.PlayBirthday;
                }
            }

            Weapon weapon = go.getComponent<Weapon>();
            if (null == weapon)
            {
                //武器じゃない場合は弾として認識できる物か確認
                BulletBase bullet = go.getComponent<BulletBase>();
                if (null != bullet)
                {
                    // Flame, acid and L-type handgun bullets match only their own synthetic ID and
                    // never reach the WeaponID comparison; any other bullet type is judged as its
                    // owning weapon.
                    switch (bullet.bulletType)
                    {
                        case ShellManager.BulletType.FlameBulletS:
                        case ShellManager.BulletType.FlameBulletL:
                            return GrenadeFireId.Equals(id);
                        case ShellManager.BulletType.AcidBulletS:
                        case ShellManager.BulletType.AcidBulletL:
                            //ここで継続判定しないと一番上のIDが当たっても続きを検査しない
                            return GrenadeAcidId.Equals(id);
                        case ShellManager.BulletType.Handgun_M19_L:
                        case ShellManager.BulletType.Handgun_G17_L:
                        case ShellManager.BulletType.Handgun_MPM_L:
                        case ShellManager.BulletType.Handgun_Albert_L:
                            //ここで継続判定しないと一番上のIDが当たっても続きを検査しない
                            return HandgunLId.Equals(id);
                    }
                    weapon = bullet.ownerWeapon;
                }
            }

            // An ID that parses as a WeaponID is compared by category against the resolved weapon,
            // or against Hand when no weapon was found. Enum.TryParse also accepts numeric
            // strings. Only IDs that fail to parse reach the name substring test.
            WeaponID weaponId = WeaponID.Handgun_M19;
            if (System.Enum.TryParse(id, out weaponId))
            {
                if (null != weapon)
                {
                    return this.isSameWeaponCategory(weaponId, weapon.weaponID);
                }
                else
                {
                    //別の対象を考慮する場合はここを変更
                    return this.isSameWeaponCategory(weaponId, WeaponID.Hand);
                }
            }

            return base.isTarget(id, go, dataType);
        }

        /// <summary>
        /// Returns the ID isTarget would accept for this object: a synthetic bullet ID, the
        /// weapon's enum name, or the object name when no weapon is found.
        /// </summary>
        public override string getTargetIDStringForDebug(via.GameObject go, System.Type dataType)
        {
            Weapon weapon = go.getComponent<Weapon>();
            if (null == weapon)
            {
                //武器じゃない場合は弾として認識できる物か確認
                BulletBase bullet = go.getComponent<BulletBase>();
                if (null != bullet)
                {
                    switch (bullet.bulletType)
                    {
                        case ShellManager.BulletType.FlameBulletS:
                        case ShellManager.BulletType.FlameBulletL:
                            return GrenadeFireId;
                        case ShellManager.BulletType.AcidBulletS:
                        case ShellManager.BulletType.AcidBulletL:
                            return GrenadeAcidId;
                        case ShellManager.BulletType.Handgun_M19_L:
                        case ShellManager.BulletType.Handgun_G17_L:
                        case ShellManager.BulletType.Handgun_MPM_L:
                        case ShellManager.BulletType.Handgun_Albert_L:
                            return HandgunLId;
                    }
                    weapon = bullet.ownerWeapon;
                }
            }
            if (null != weapon)
            {
                return weapon.weaponID.ToString();
            }

            return base.getTargetIDStringForDebug(go, dataType);
        }

        /// <summary>
        /// The category IDs Handgun, Handgun_Albert and ShotGun also accept their listed variants;
        /// any other ID must equal the equipped one. For example, ShotGun with Shotgun_DB equipped
        /// is true, but Shotgun_DB with ShotGun equipped is false.
        /// </summary>
        private bool isSameWeaponCategory(WeaponID elementWeaponId, WeaponID equipWeaponId)
        {
            switch (elementWeaponId)
            {
                case WeaponID.Handgun:
                    switch (equipWeaponId)
                    {
                        case WeaponID.Handgun:
                        case WeaponID.Handgun_M19:
                        case WeaponID.Handgun_G17:
                        case WeaponID.Handgun_MPM:
                            return true;
                        default:
                            return false;
                    }
                case WeaponID.Handgun_Albert:
                    switch (equipWeaponId)
                    {
                        case WeaponID.Handgun_Albert:
                        case WeaponID.Handgun_Albert_Reward:
                            return true;
                        default:
                            return false;
                    }
                case WeaponID.ShotGun:
                    switch (equipWeaponId)
                    {
                        case WeaponID.ShotGun:
                        case WeaponID.Shotgun_M37:
                        case WeaponID.Shotgun_M37S:
                        case WeaponID.Shotgun_DB:
                            return true;
                        default:
                            return false;
                    }
                default:
                    return elementWeaponId == equipWeaponId;
            }
        }
    }
}
