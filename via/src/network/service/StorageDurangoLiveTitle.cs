/*
 * Empty native-typed Storage subclass; everything comes from Storage.
 */
namespace via.network.service {
[via.attribute.NativeType]
public class StorageDurangoLiveTitle : Storage {

}

} // namespace via.network.service
