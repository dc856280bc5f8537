/*
 * Looks up which enemy special attribute an attack should use. The four serialized fields are
 * assigned per object, and doAwake keys each one by a matching EmSpecial attack attribute flag.
 * getUseSpecialAttribute then finds this component on the attacker and checks those flags against
 * the hit's attack data. Until doAwake has run, the dictionary is empty, so every lookup yields
 * None.
 */
namespace app.Enemy {

using app.Collision;

public class EmSpecialDefine : DoomsBehavior {
    [via.attribute.DataMemberAttribute()]
    EnemySpecialAttribute EmSpecial0;
    [via.attribute.DataMemberAttribute()]
    EnemySpecialAttribute EmSpecial1;
    [via.attribute.DataMemberAttribute()]
    EnemySpecialAttribute EmSpecial2;
    [via.attribute.DataMemberAttribute()]
    EnemySpecialAttribute EmSpecial3;
    /// <summary>
    /// Filled only in doAwake, with exactly four entries keyed EmSpecial0 to EmSpecial3.
    /// </summary>
    System.Collections.Generic.Dictionary<AttackUserData.Attribute, EnemySpecialAttribute> EmSpDefineDict = new System.Collections.Generic.Dictionary<AttackUserData.Attribute, EnemySpecialAttribute>();
    
    /// <summary>
    /// Returns the value of the first entry in the dictionary's enumeration whose key the attack
    /// data reports via isAttribute. It returns None when there is no attack owner, when the owner
    /// has no EmSpecialDefine, or when no key matches.
    /// </summary>
    public static EnemySpecialAttribute getUseSpecialAttribute(app.Collision.HitController.DamageInfo info) {
        if ((info.attackOwner != null)) {
            app.Enemy.EmSpecialDefine define = info.attackOwner.getComponent<app.Enemy.EmSpecialDefine>();
            if ((define != null)) {
                foreach (var key in define.EmSpDefineDict) {
                    bool isAttribute = info.AttackUserData.isAttribute(key.Key);
                    if (isAttribute) {
                        return key.Value;
                    }
                }
            }
        }
        return EnemySpecialAttribute.None;
    }
    
    protected override void doAwake() {
        base.doAwake();
        // Dictionary.Add throws ArgumentException on a duplicate key, so running doAwake twice on
        // one instance would fail here.
        this.EmSpDefineDict.Add(AttackUserData.Attribute.EmSpecial0, this.EmSpecial0);
        this.EmSpDefineDict.Add(AttackUserData.Attribute.EmSpecial1, this.EmSpecial1);
        this.EmSpDefineDict.Add(AttackUserData.Attribute.EmSpecial2, this.EmSpecial2);
        this.EmSpDefineDict.Add(AttackUserData.Attribute.EmSpecial3, this.EmSpecial3);
    }
}


}
