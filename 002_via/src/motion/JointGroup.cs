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
        JointGroup_Self,
        JointGroup_Root,
        JointGroup_Offset,
    }
}
