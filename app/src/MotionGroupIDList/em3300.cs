namespace app.MotionGroupIDList
{
    using via;

/*
   This file was generated.
   Do not directly change this file because your change will be overwrite.
*/
    public class em3300
    {
        /// <summary>
        /// This class has a single group, Idle, at index 0 with flag 0.
        /// </summary>
        public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("f28db04e-6a05-45f4-8636-0de7bce1e7cc"), 0, 0);

        /// <summary>
        /// This array holds one element. Like the other tables, it has to stay below the field it
        /// lists, because static initializers run in textual order.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs =
        {
            Idle,
        };
    }
}
