/*
 * Typed path accessors for a GUI asset: a static root property builds a new all_ctrl panel path on
 * each access, and each nested path class lazily creates and caches its child path by appending a
 * segment to its own. Chained together they form "all_ctrl/eyevein_ctrl/eyevein_tex" for the
 * texture.
 */
using System;
using via.gui;

namespace via.gui.asset {
  public class damage_eyevein {
    public static damage_eyevein._all_ctrn_ all_ctrl {
      get {
        return new damage_eyevein._all_ctrn_("all_ctrl");
      }
    }

    public class _all_ctrn_ : GUIPath<Panel> {
      public _all_ctrn_(System.String path) : base(path) { }
      private via.gui.asset.damage_eyevein._eyevein_ _0;
      public via.gui.asset.damage_eyevein._eyevein_ eyevein_ctrl {
        get {
          // Created on first access and reused afterwards, so repeated reads from one parent
          // return the same child instance.
          if(_0 == null) _0 = new via.gui.asset.damage_eyevein._eyevein_(_path + "/eyevein_ctrl");
          return _0;
        }
      }
    }

    public class _eyevein_ : GUIPath<Panel> {
      public _eyevein_(System.String path) : base(path) { }
      private GUIPath<Texture> _0;
      public GUIPath<Texture> eyevein_tex {
        get {
          if(_0 == null) _0 = new GUIPath<Texture>(_path + "/eyevein_tex");
          return _0;
        }
      }
    }
  }
}
