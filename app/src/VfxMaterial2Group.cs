using System;
using System.Collections.Generic;
using app.Collision;

namespace app
{
    /// <summary>
    /// The material-to-group helper EffectHelper uses: a physics material index is named by its
    /// MaterialId label (SoilA, WoodB …), which is the effect group switched on for that surface.
    /// The table is built on the first lookup; an index that no label resolves to gives null.
    /// </summary>
    public class VfxMaterial2Group : EffectMaterial2GroupHelper
    {
        private Dictionary<uint, string> Groups;

        public override string getGroupName(uint materialId)
        {
            if (Groups == null)
            {
                Groups = new Dictionary<uint, string>();
                foreach (MaterialId.TypeLabel label in Enum.GetValues(typeof(MaterialId.TypeLabel)))
                {
                    uint index = new MaterialId { Type = label }.Index;
                    // An unresolved name reads as -1 cast to uint; the first label of an index wins.
                    if (index != uint.MaxValue && !Groups.ContainsKey(index))
                    {
                        Groups.Add(index, label.ToString());
                    }
                }
            }
            string name;
            return Groups.TryGetValue(materialId, out name) ? name : null;
        }
    }
}
