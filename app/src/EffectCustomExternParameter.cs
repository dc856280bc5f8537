/*
 * An effect extern parameter that carries a serialized, editor-hidden resource index, exposed
 * read-only through resourceIndex.
 */
namespace app {
public class EffectCustomExternParameter : via.effect.ExternParameter {
    public System.UInt32 resourceIndex {
        get {
            return this.ResourceIndex;
        }
    }
    [via.attribute.DataMemberAttribute()]
    [via.attribute.BrowsableAttribute(false)]
    private System.UInt32 ResourceIndex;
}
}
