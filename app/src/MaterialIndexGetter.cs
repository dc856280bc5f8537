/*
 * Resolves pairs of material name and variable name to material and variable index pairs on the
 * Mesh of its own game object, and in the editor writes a float preview value into the variables
 * that match. Targets are appended through inputTargetName, which returns the entry's position.
 * setIndexList turns the target list into two parallel index arrays, and getMaterialIndex and
 * getVariableIndex read those arrays at that same position. editUpdate pushes PreviewFloat_01 into
 * this mesh and, if PreviewInChild is set, into a child component too, switching off the child's
 * own preview. Access to TargetName is serialized by locking on the list itself.
 */
namespace app {
  public class MaterialIndexGetter : via.Behavior {
    private via.render.Mesh _MeshRef;
    /// <summary>
    /// Parallel to TargetName at the time of the last successful lookup; an entry stays null when
    /// its target was not found on the mesh.
    /// </summary>
    private System.Nullable<uint>[] MaterialIndex;
    private System.Nullable<uint>[] VariableIndex;
    public System.Collections.Generic.List<
      MaterialIndexGetter.TargetMaterialData> TargetName = new System.Collections.Generic.List<MaterialIndexGetter.TargetMaterialData>();
    [via.attribute.DataMemberAttribute]
    [via.attribute.DescriptionAttribute("プレビューで操作する変数名")]
    private string PreviewVariableName = "";
    private bool IsPreviewEnable = true;
    /// <summary>
    /// Filled once in awake and exposed through children; the preview code below does not read it.
    /// </summary>
    private System.Collections.Generic.List<MaterialIndexGetter> Children = new System.Collections.Generic.List<MaterialIndexGetter>();
    private object LockObj = new object();
    [via.attribute.DataMemberAttribute]
    [via.attribute.DescriptionAttribute("プレビュー時に子供のオブジェクトを含めるか？")]
    private bool PreviewInChild;
    [via.attribute.SliderAttribute(0.0, 1.0)]
    [via.attribute.DataMemberAttribute]
    [via.attribute.VolatileDataMemberAttribute]
    [via.attribute.DescriptionAttribute("Float型の0.0から1.0のプレビュー値")]
    private float PreviewFloat_01;
    /// <summary>
    /// Lazily caches the Mesh so callers such as inputTargetName work before awake has run.
    /// </summary>
    public via.render.Mesh MeshRef {
      get {
        if (_MeshRef == null) {
          _MeshRef = GameObject.getComponent<via.render.Mesh>();
        }
        return _MeshRef;
      }
    }
    public System.Collections.Generic.IEnumerable<MaterialIndexGetter> children {
      get {
        return Children;
      }
    }
    public override void awake() {
      _MeshRef = GameObject.getComponent<via.render.Mesh>();
      if (_MeshRef != null && TargetName.Count != 0) {
        setIndexList();
      }
      Util.getComponentsInChildren<MaterialIndexGetter>(
        GameObject,
        Children);
    }
    /// <summary>
    /// Builds the index arrays by scanning every material and variable name for each target; a call
    /// returns early when the cache length already equals TargetName.Count, so appending a target
    /// forces a rebuild but renaming an existing entry does not.
    /// </summary>
    public void setIndexList() {
      System.Threading.Monitor.Enter(TargetName);
      try {
        if (MaterialIndex != null
          && MaterialIndex.Length == TargetName.Count) {
          return;
        }
        if (_MeshRef == null) {
          _MeshRef = GameObject.getComponent<via.render.Mesh>();
          if (_MeshRef == null) {
            return;
          }
        }
        System.Nullable<uint>[] materialIndices =
          new System.Nullable<uint>[TargetName.Count];
        System.Nullable<uint>[] variableIndices =
          new System.Nullable<uint>[TargetName.Count];
        bool found = false;
        int targetIndex = 0;
        for (
          System.Collections.Generic.IEnumerator<
            MaterialIndexGetter.TargetMaterialData> enumerator = TargetName.
          GetEnumerator(); enumerator.MoveNext(); ++targetIndex) {
          MaterialIndexGetter.TargetMaterialData current =
            enumerator.Current;
          for (
            uint materialNo = 0;
            materialNo < _MeshRef.MaterialNum;
            ++materialNo) {
            // The loops do not stop on a match, so if several materials or variables share a name,
            // the last one scanned is stored.
            if (_MeshRef.MaterialNames[(int)materialNo] == current.MaterialName) {
              for (
                uint variableNo = 0;
                variableNo < _MeshRef.getMaterialVariableNum(materialNo);
                ++variableNo) {
                if (_MeshRef.getMaterialVariableName(
                      materialNo,
                      variableNo) == current.VariableName) {
                  materialIndices[targetIndex] = new System.Nullable<uint>(materialNo);
                  variableIndices[targetIndex] = new System.Nullable<uint>(variableNo);
                  found = true;
                }
              }
            }
          }
        }
        // When no target matched, the old arrays are kept (possibly null) and the length check
        // above stays unequal, so the next call scans again.
        if (!found) {
          return;
        }
        // Example: targets ("Body","Alpha") and ("Eye","Tint"), with only Body found at material 2
        // and variable 5, give MaterialIndex [2, null] and VariableIndex [5, null].
        MaterialIndex = materialIndices;
        VariableIndex = variableIndices;
      }
      finally {
        System.Threading.Monitor.Exit(TargetName);
      }
    }
    /// <summary>
    /// Returns an empty value when no lookup has succeeded or when index is past the cached length,
    /// which can happen for targets added since the last rebuild.
    /// </summary>
    public System.Nullable<uint> getMaterialIndex(int index) {
      if (MaterialIndex == null) {
        return new System.Nullable<uint>();
      }
      if (index < MaterialIndex.Length) {
        return MaterialIndex[index];
      }
      via.debug.errorLine(
        "Index外のMaterialIndexアクセスしようとしました。");
      return new System.Nullable<uint>();
    }
    public System.Nullable<uint> getVariableIndex(int index) {
      if (VariableIndex == null) {
        return new System.Nullable<uint>();
      }
      if (index < VariableIndex.Length) {
        return VariableIndex[index];
      }
      via.debug.errorLine(
        "Index外のVariableIndexにアクセスしようとしました。");
      return new System.Nullable<uint>();
    }
    /// <summary>
    /// Picks the material by its number on the mesh; with no mesh or an out-of-range number the
    /// material name becomes empty. The returned count is the new entry's position for the index
    /// getters.
    /// </summary>
    public uint inputTargetName(uint index, string val) {
      uint newIndex = 0;
      System.Threading.Monitor.Enter(TargetName);
      try {
        newIndex = (uint)TargetName.Count;
        MaterialIndexGetter.TargetMaterialData materialIndexGetter =
          new MaterialIndexGetter.TargetMaterialData();
        via.render.Mesh mesh = MeshRef;
        if (mesh != null
          && index < mesh.MaterialNames.Count) {
          materialIndexGetter.MaterialName =
            mesh.MaterialNames[(int)index];
        } else {
          materialIndexGetter.MaterialName = "";
        }
        materialIndexGetter.VariableName = val;
        TargetName.Add(materialIndexGetter);
      }
      finally {
        System.Threading.Monitor.Exit(TargetName);
      }
      return newIndex;
    }
    public uint inputTargetName(string mate, string val) {
      uint newIndex = 0;
      System.Threading.Monitor.Enter(TargetName);
      try {
        newIndex = (uint)TargetName.Count;
        MaterialIndexGetter.TargetMaterialData materialIndexGetter =
          new MaterialIndexGetter.TargetMaterialData();
        materialIndexGetter.MaterialName = mate;
        materialIndexGetter.VariableName = val;
        TargetName.Add(materialIndexGetter);
      }
      finally {
        System.Threading.Monitor.Exit(TargetName);
      }
      return newIndex;
    }
    /// <summary>
    /// With PreviewInChild set, the child found by Util.getComponentInChildren has its own preview
    /// disabled, and this component writes its variable name and value into that child instead.
    /// </summary>
    public override void editUpdate() {
      base.editUpdate();
      if (!IsPreviewEnable) {
        return;
      }
      MaterialIndexGetter componentInChildren =
        Util.getComponentInChildren<MaterialIndexGetter>(
          GameObject);
      if (componentInChildren != null) {
        componentInChildren.setPreviewEnable(!PreviewInChild);
      }
      updatePreviewFloat(PreviewVariableName, PreviewFloat_01);
      if (!PreviewInChild
        || componentInChildren == null) {
        return;
      }
      componentInChildren.updatePreviewFloat(
        PreviewVariableName,
        PreviewFloat_01);
    }
    private void setPreviewEnable(bool sw) {
      System.Threading.Monitor.Enter(LockObj);
      try {
        IsPreviewEnable = sw;
      }
      finally {
        System.Threading.Monitor.Exit(LockObj);
      }
    }
    private void updatePreviewFloat(string variableName, float fValue) {
      // Fetches the Mesh again on every call rather than trusting the cached reference.
      _MeshRef = GameObject.getComponent<via.render.Mesh>();
      if (_MeshRef == null) {
        return;
      }
      if (TargetName.Count != 0) {
        setIndexList();
      }
      for (int index = 0; index < TargetName.Count; ++index) {
        // The double negation selects targets whose VariableName equals variableName; the write
        // happens only when both indices resolved.
        if (!(TargetName[index].VariableName != variableName)) {
          System.Nullable<uint> materialIndex =
            getMaterialIndex(index);
          if (materialIndex.HasValue) {
            System.Nullable<uint> variableIndex =
              getVariableIndex(index);
            if (variableIndex.HasValue) {
              _MeshRef.setMaterialFloat(
                materialIndex.Value,
                variableIndex.Value,
                fValue);
            }
          }
        }
      }
    }
    public class TargetMaterialData {
      public string MaterialName;
      public string VariableName;
    }
  }
}
