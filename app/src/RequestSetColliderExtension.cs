/*
 * Adds an extension method that calls a handler with each registered request-set id of a
 * RequestSetCollider.
 */
using System;

using via;
using via.attribute;
using via.physics;

namespace app
{
    public static class RequestSetColliderExtension
    {
        public static void foreachRegisteredRequestSetId(this RequestSetCollider requestSet, Action<uint> handler)
        {
            if (handler == null)
            {
                return;
            }
            // The count is read once, and ids 0 to count-1 are visited in ascending order;
            // unregistered ids are skipped.
            uint numRequestSets = requestSet.NumRequestSets;
            for (uint requestSetId = 0u; requestSetId < numRequestSets; requestSetId++)
            {
                bool isRegisteredRequestSet = requestSet.isRegisteredRequestSet(requestSetId);
                if (isRegisteredRequestSet)
                {
                    handler(requestSetId);
                }
            }
        }
    }
}
