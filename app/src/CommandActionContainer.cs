/*
 * Keeps command actions in a dictionary keyed by each action's ID, and lets callers look them up
 * by an enum member, its integer value or its name. The enum and int lookups both end in the int
 * indexer, so isActive and isEnd each come down to one dictionary read. The string lookup first
 * parses the name into the enum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using via.attribute;

namespace app
{
    public abstract class CommandActionContainerBase
    {
        /// <summary>
        /// Yields the stored actions in the dictionary's enumeration order. The sequence reads the
        /// dictionary anew on each enumeration, so actions added later also appear.
        /// </summary>
        public IEnumerable<CommandAction> actions
        {
            get
            {
                foreach( KeyValuePair<int,CommandAction> pair in Actions )
                {
                    yield return pair.Value;
                }
                yield break;
            }
        }

        /// <summary>
        /// Keyed by CommandAction.ID, as add stores it; the add overloads and all three indexers go
        /// through this one map.
        /// </summary>
        protected Dictionary<int, CommandAction> Actions = new Dictionary<int, CommandAction>();

        protected CommandActionContainerBase()
        {
        }
    }

    public class CommandActionContainer< ActionNoEnumType , ActionClassType > : CommandActionContainerBase where ActionNoEnumType : struct, IConvertible where ActionClassType : CommandAction
    {
        public ActionClassType this[ActionNoEnumType index]
        {
            get
            {
                // Converts the enum member to its integer value with no format provider, so enum
                // lookups hit the same keys as the int indexer.
                return this[ index.ToInt32( null ) ];
            }
        }

        public ActionClassType this[int index]
        {
            get
            {
                // The ID must already be stored: an unknown key throws KeyNotFoundException from
                // the dictionary, while an entry of another CommandAction type yields null through
                // the as cast.
                return Actions[index] as ActionClassType;
            }
        }

        public ActionClassType this[string name]
        {
            get
            {
                ActionNoEnumType result;
                // A name that does not parse as a member of the enum returns null instead of
                // throwing, and getActionTypeNames passes that null on.
                if ( Enum.TryParse( name , out result ) )
                {
                    return this[ result ];
                }
                return null;
            }
        }

        public int count
        {
            get
            {
                return Actions.Count;
            }
        }

        public void add( ActionClassType action )
        {
            // Dictionary.Add throws ArgumentException when another action already has the same ID.
            Actions.Add(action.ID, action);
        }

        public T add<T>() where T : ActionClassType, new()
        {
            T action = new T();
            add(action);
            return action;
        }

        public T get<T>(ActionNoEnumType index) where T : ActionClassType
        {
            return this[index] as T;
        }
        public T get<T> (int index) where T : ActionClassType
        {
            return this[index] as T;
        }

        public bool isActive( ActionNoEnumType index )
        {
            return isActive( index.ToInt32( null ) );
        }

        public bool isActive(int index)
        {
            CommandAction action = this[index];
            // A null from the indexer, which only an entry of another action type can give, counts
            // as inactive.
            return action != null && action.isActive;
        }

        public bool isActive( Predicate<CommandAction> predicate )
        {
            foreach ( KeyValuePair<int, CommandAction> pair in Actions )
            {
                CommandAction action = pair.Value;
                // Returns on the first action that both matches and is active; with no actions
                // stored the answer is false.
                if ( predicate( action ) && action.isActive )
                {
                    return true;
                }
            }

            return false;
        }

        public bool isEnd( ActionNoEnumType index )
        {
            return isEnd(index.ToInt32(null));
        }

        public bool isEnd(int index)
        {
            CommandAction action = this[index];
            if ( action == null )
            {
                // A null lookup result counts as ended, while isActive treats the same case as
                // inactive.
                return true;
            }

            return action.isActionEnd;
        }

        public string[] getActionNames()
        {
            return Enum.GetNames( typeof( ActionNoEnumType ) );
        }

        public string[] getActionTypeNames( string actionName )
        {
            CommandAction action = this[actionName];
            if (action == null)
            {
                return null;
            }

            if (action.actionType == null)
            {
                return null;
            }

            return Enum.GetNames(action.actionType);
        }

        public CommandActionContainer()
        {
        }
    }
}
