/*
 * Ties the molded lost-parts user data to Em4100 effect IDs and adds no members.
 */
using System;

namespace app
{
    [Serializable]
    public class Em4100LostPartsUserData : MoldedLostPartsUserData<Em4100Effect.IDAlias>
    {
    }
}
