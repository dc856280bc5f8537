/*
 * Exposes the native FSM component to scripts: every method and every property except SceneData is
 * extern and runs in the engine, addressing states by name, full name or numeric ID, often with a
 * core_id. The only managed logic is SceneData, which returns a fresh
 * WrappedArrayContainer_SceneData over this component on each access. That wrapper implements
 * IList by calling getSceneDataCount, setSceneDataCount, getSceneData and setSceneData, so it
 * holds no copy and always sees the current native list. Resizes are checked by rereading the
 * count afterwards, and the removal paths undo their element shifts before throwing when a shrink
 * does not take.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm
{
    [NativeType()]
    public class Fsm : via.Component
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void entryCoreSyncHandle( uint core_id, via.fsm.CoreSyncHandle handle_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.userdata.UserVariablesHub findUserVariable( uint id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.userdata.UserVariablesHub findUserVariable(  );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getCurrentState( uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getCurrentState(  );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getCurrentStateID( uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint[] getFSMTag( uint state_id, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.fsm.NetworkSyncDelegateHandle getNetworkSyncDelegateHandle( uint core_id );

        /// <summary>
        /// Marked obsolete for direct use, yet it is the read primitive behind every element access
        /// in SceneData; the wrapper converts its int indexes to uint before calling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete( "method via::fsm::Fsm::getSceneData() is deprecated. use wrapped property via::fsm.Fsm.SceneData instead." )]
        public extern via.fsm.SceneFsmData getSceneData( uint index );

        /// <summary>
        /// Source of truth for the size of SceneData; every wrapper member rereads it at call time
        /// rather than caching it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getSceneDataCount(  );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasFSMTag( uint state_id, uint taghash, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasState( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasState( string name_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasStateFullName( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasStateFullName( string name_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasSubLayer( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasSubLayer( uint state_id, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasSubLayerFullName( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void notifyActionEnd( via.fsm.ActionInfo info_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool queryExecute(  );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool queryExecute( uint id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint queryStateID( string name_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint queryStateID( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint queryStateIDFullName( string name_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint queryStateIDFullName( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint[] querySubStateIDs( string name_ptr, via.fsm.StateQueryType type, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint[] querySubStateIDs( uint state_id, via.fsm.StateQueryType type, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint[] querySubStateIDsFullName( string name_ptr, via.fsm.StateQueryType type, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void restart( via.fsm.RestartType type, bool is_immediate );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void restart( uint id, via.fsm.RestartType type );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void restart( uint id, via.fsm.RestartType type, bool is_immediate );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void restart( via.fsm.RestartType type );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void restartImmediate( uint id, via.fsm.RestartType type );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void restartImmediate( via.fsm.RestartType type );

        /// <summary>
        /// setCurrentState is overloaded by state name or numeric state_id, with optional core_id,
        /// is_immediate and force_execute arguments or a SetStateInfo; the FullName variants
        /// further down take the same argument shapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( string name_ptr, uint core_id, bool is_immediate, bool force_execute );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( uint state_id, via.fsm.SetStateInfo info_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( uint state_id, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( uint state_id, uint core_id, bool is_immediate, bool force_execute );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( via.fsm.SetStateInfo info_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( string name_ptr, uint core_id, bool is_immediate );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( string name_ptr, bool is_immediate, bool force_execute );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( string name_ptr, bool is_immediate );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( string name_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( uint state_id, uint core_id, bool is_immediate );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentState( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentStateFullName( via.fsm.SetStateInfo info_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentStateFullName( string name_ptr, uint core_id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentStateFullName( string name_ptr, uint core_id, bool is_immediate );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentStateFullName( string name_ptr, uint core_id, bool is_immediate, bool force_execute );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentStateFullName( string name_ptr );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentStateFullName( string name_ptr, bool is_immediate );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentStateFullName( string name_ptr, bool is_immediate, bool force_execute );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setCurrentTransitionID( uint core_id, uint id );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setExecute( uint id, bool flg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setExecute( bool flg );

        /// <summary>
        /// Obsolete for direct use; the wrapper calls it to fill, shift and clear slots, passing
        /// null for the slot a removal vacates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete( "method via::fsm::Fsm::setSceneData() is deprecated. use wrapped property via::fsm.Fsm.SceneData instead." )]
        public extern void setSceneData( uint index, via.fsm.SceneFsmData data_ptr );

        /// <summary>
        /// The wrapper's only resize primitive; each caller reads the count back afterwards and
        /// treats an unchanged value as a failed resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSceneDataCount( uint cnt );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setWarpAndBranch( uint state_id, uint core_id );

        public extern string ResourcePath { get; }

        public extern System.Guid InstanceGuid { get; set; }

        public extern bool Enabled { get; set; }

        public extern bool Paused { get; set; }

        public extern bool PuppetMode { get; set; }

        public extern via.fsm.ExecGroup ExecGroup { get; set; }

        public extern bool UseExecuteOnScene { get; set; }

        public extern bool ExecuteOnScene { get; set; }

        [Obsolete( "廃止予定です。ResourceLoadedDelegateを使用してください" )]
        public extern void__u32_ ResourceUpdatedDelegate { get; set; }

        public extern void__via_fsm_Fsm____u32_ ResourceLoadedDelegate { get; set; }

        public extern bool OnDebug { get; set; }

        public extern uint DebugID { get; set; }

        /// <summary>
        /// Builds a new wrapper on every read; this is cheap because the wrapper stores only this
        /// component, and wrappers from separate reads all act on the same native list.
        /// </summary>
        public Fsm.WrappedArrayContainer_SceneData SceneData { get { return new Fsm.WrappedArrayContainer_SceneData(this); } }

        /// <summary>
        /// Presents the component's native scene-data slots as a mutable IList; each operation goes
        /// straight to the native count and slot accessors, so results reflect any change made
        /// elsewhere between calls.
        /// </summary>
        public class WrappedArrayContainer_SceneData : System.Collections.Generic.IList< via.fsm.SceneFsmData >, System.Collections.Generic.ICollection< via.fsm.SceneFsmData >, System.Collections.Generic.IEnumerable< via.fsm.SceneFsmData >, System.Collections.IEnumerable
        {
        
            /// <summary>
            /// The component whose native list is read and written; set once by the constructor and
            /// never reassigned.
            /// </summary>
            private Fsm _object;
        
            public WrappedArrayContainer_SceneData(Fsm v) {
                _object = v;
            }
        
            /// <summary>
            /// The count is read once before the loop, so the iterator yields exactly the indexes 0
            /// to count-1 that existed when enumeration began, whatever changes afterwards.
            /// </summary>
            public System.Collections.Generic.IEnumerator< via.fsm.SceneFsmData > GetEnumerator() {
                int count = (int)_object.getSceneDataCount();
                for(int i = 0; i < count; ++i) {
                    yield return _object.getSceneData((uint)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            /// <summary>
            /// Grows the native count by one, then writes item into the new last slot; with 3
            /// elements the count becomes 4 and item goes to index 3.
            /// </summary>
            public void Add(via.fsm.SceneFsmData item) {
                int org_size = (int)_object.getSceneDataCount();
                _object.setSceneDataCount((uint)(org_size + 1));
                // An unchanged count means the native resize did not happen, so nothing is written
                // and OutOfMemoryException is raised instead.
                if((int)_object.getSceneDataCount() == org_size) {
                    throw new System.OutOfMemoryException();
                }
                _object.setSceneData((uint)org_size, item);
            }
            /// <summary>
            /// Sets the native count to zero; an already empty list skips the failure check, since
            /// its count is zero both before and after.
            /// </summary>
            public void Clear() {
                int org_size = (int)_object.getSceneDataCount();
                _object.setSceneDataCount(0u);
                if(org_size != 0 && (int)_object.getSceneDataCount() == org_size) {
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Equality follows IndexOf, which compares elements with the == operator on
            /// SceneFsmData.
            /// </summary>
            public bool Contains(via.fsm.SceneFsmData item) {
                return this.IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies every element in index order into dst starting at arrayIndex; no argument
            /// checks are made, so a too-short array stops on the array's own bounds check with the
            /// earlier slots already written.
            /// </summary>
            public void CopyTo(via.fsm.SceneFsmData[] dst, int arrayIndex) {
                int dstIndex = 0;
                int length = (int)_object.getSceneDataCount();
                int j = 0;
                while(j < length) {
                    dst[arrayIndex + dstIndex] = _object.getSceneData((uint)j);
                    j++;
                    dstIndex++;
                }
            }
            /// <summary>
            /// Removes only the first element that == item and returns true; false means no element
            /// matched and the list is unchanged.
            /// </summary>
            public bool Remove(via.fsm.SceneFsmData item) {            
                for (int count = (int)_object.getSceneDataCount(), i = 0; i < count; ++i) {
                    if(item == _object.getSceneData((uint)i)) {
                        // The argument, which compared equal to the stored element, is what the
                        // rollback writes back into slot i.
                        via.fsm.SceneFsmData dstkeep = item;
                        // Shifts later elements down one slot and nulls the last; with count 4 and
                        // a match at 1, slots 1 and 2 take old slots 2 and 3 and slot 3 becomes
                        // null, then the count drops to 3.
                        for(int l = i; l < count; l++) {
                            _object.setSceneData((uint)l, (l==count-1) ? (null) : (_object.getSceneData((uint)(l+1))));
                        }
                        _object.setSceneDataCount((uint)(count - 1));
                        // If the shrink did not take, the loop below moves slots i to count-2 back
                        // up from the top down, so nothing is overwritten before it is copied,
                        // then slot i is restored and the exception thrown.
                        if((int)_object.getSceneDataCount() == count) {
                            //fail
                            for(int k = count - 2; k >= i; k--) {
                                _object.setSceneData((uint)(k+1), _object.getSceneData((uint)k));
                            }
                            _object.setSceneData((uint)i, dstkeep);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }
        
            /// <summary>
            /// Reads the native count on every access; nothing is cached between calls.
            /// </summary>
            public int Count { get { return (int)_object.getSceneDataCount(); } }
            /// <summary>
            /// Always false, matching the wrapper's support for Add, Insert, Remove, Clear and the
            /// indexer setter.
            /// </summary>
            public bool IsReadOnly { get { return false; } }
            
            /// <summary>
            /// Linear scan from index 0 with ==; returns the first matching index, or -1 when
            /// nothing matches or the list is empty.
            /// </summary>
            public int IndexOf(via.fsm.SceneFsmData item) {
                for (int count = (int)_object.getSceneDataCount(), i = 0; i < count; ++i) {
                    if(item == _object.getSceneData((uint)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Grows the count first, then moves elements up from the end; with 3 elements and
            /// index 1, slot 3 takes slot 2, slot 2 takes slot 1, and item lands in slot 1. An
            /// index equal to the old count skips the loop and appends.
            /// </summary>
            public void Insert(int index, via.fsm.SceneFsmData item) {
                int org_size = (int)_object.getSceneDataCount();
                _object.setSceneDataCount((uint)(org_size + 1));
                // As in Add, an unchanged count aborts before any slot is moved.
                if((int)_object.getSceneDataCount() == org_size) {
                    throw new System.OutOfMemoryException();
                }
                // Runs from the top down so each slot is copied before it is overwritten.
                for(int i = org_size - 1; i >= index; i--) {
                    _object.setSceneData((uint)(i+1), _object.getSceneData((uint)i));
                }
                _object.setSceneData((uint)index, item);
            }
            /// <summary>
            /// The range check runs before the lookup. The element at index is then deleted and
            /// later elements shift down one slot, as in Remove.
            /// </summary>
            public void RemoveAt(int index) {
                int count = (int)_object.getSceneDataCount();
                if(index < 0 || index >= count) {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Saved before the shift overwrites slot index, so a failed shrink can put it
                // back.
                via.fsm.SceneFsmData dstkeep = _object.getSceneData((uint)index);
                for(int l = index; l < count; l++) {
                    _object.setSceneData((uint)l, (l==count-1) ? (null) : (_object.getSceneData((uint)(l+1))));
                }
                _object.setSceneDataCount((uint)(count - 1));
                // Same rollback as Remove: slots index to count-2 move back up from the top, and
                // the saved element returns to slot index before the throw.
                if((int)_object.getSceneDataCount() == count) {
                    //fail
                    for(int k = count - 2; k >= index; k--) {
                        _object.setSceneData((uint)(k+1), _object.getSceneData((uint)k));
                    }
                    _object.setSceneData((uint)index, dstkeep);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Both accessors require 0 &lt;= index &lt; the current count and throw
            /// ArgumentOutOfRangeException otherwise; the setter replaces one slot and never
            /// changes the count.
            /// </summary>
            public via.fsm.SceneFsmData this[int index] {
                get {
                    int count = (int)_object.getSceneDataCount();
                    if(index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getSceneData((uint)index);
                }
                set {
                    int count = (int)_object.getSceneDataCount();
                    if(index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setSceneData((uint)index, value);
                }
            }
        }
    }
    
}
