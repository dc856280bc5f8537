/*
 * User data holding a serialized array of map type names, which getMapTypeNames returns as the
 * same array reference.
 */
using via;
using via.attribute;

namespace app
{
	public class MapTypeSettings : UserData
	{
        [DataMemberAttribute, Description("マップタイプ")]
        //リスト
        private string[] _Settings;
        public string[] getMapTypeNames()
        {
            return _Settings; 
        }
	}
}
