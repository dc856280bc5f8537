/*
 * Ties the molded lost-parts user data to Em4200 effect IDs and adds no members.
 */
using System;

namespace app
{
    [Serializable]
    public class Em4200LostPartsUserData : MoldedLostPartsUserData<Em4200Effect.IDAlias>
    {
    }
}
