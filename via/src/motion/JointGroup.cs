namespace via.motion
{
    /// <summary>
    /// Default is 0 and Group1 to Group6 follow as 1 to 6. Reordering changes the values stored for
    /// existing joints.
    /// </summary>
    [via.attribute.NativeType]
    public enum JointGroup : int
    {
        Default = 0,
        Group1,
        Group2,
        Group3,
        Group4,
        Group5,
        Group6,
        // The names the game's InterpolationJointGroup gives the groups it uses (its table holds 6):
        // a joint's own group is the default one; root and Null_Offset get the first two groups.
        JointGroup_Self = Default,
        JointGroup_Root = Group1,
        JointGroup_Offset = Group2,
    }
}
