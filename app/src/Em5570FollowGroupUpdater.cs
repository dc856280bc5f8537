/*
 * Each frame, forwards update and late update to every registered follow group in registration
 * order, running at update order 0.
 */
using System.Collections.Generic;

namespace app
{
    [via.attribute.UpdateOrder(0)]
    public class Em5570FollowGroupUpdater : DoomsUpdater
    {
        List<Em5570Think.GroupParam> UpdateGroupList = new List<Em5570Think.GroupParam>();

        /// <summary>
        /// Groups are only ever added, and a group that is added twice gets updated twice per
        /// frame.
        /// </summary>
        public void addGroup(Em5570Think.GroupParam group)
        {
            UpdateGroupList.Add(group);
        }

        void updateGroupList()
        {
            foreach (var group in UpdateGroupList)
            {
                group.update();
            }
        }

        void lateUpdateGroup()
        {
            foreach (var group in UpdateGroupList)
            {
                group.lateUpdate();
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            updateGroupList();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            lateUpdateGroup();
        }
    }
}
