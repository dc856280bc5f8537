/*
 * Argument passed to Selector hooks. It reports ChildCount and lets a selector activate,
 * inactivate, evaluate and test child nodes, by index or by name, all through internal calls.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class SelectorArg : ContentArg {
        /// <summary>
        /// Has only a getter and is a uint, so it is never negative. A loop such as for (uint i =
        /// 0; i &lt; arg.ChildCount; i++) runs zero times when there are no children.
        /// </summary>
        public extern uint ChildCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// activateNode and inactivateNode each have a string-name overload and a uint-index
        /// overload, and only activateNode also takes is_exclusive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void activateNode(string name, bool is_exclusive);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void activateNode(uint index, bool is_exclusive);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool evaluateNode(uint index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void inactivateNode(string name);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void inactivateNode(uint index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool isSelectableNode(uint index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void notifyNodeEnd();
    }
}
