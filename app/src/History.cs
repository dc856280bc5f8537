/*
 * Keeps a fixed number of recent entries with the newest at index 0. The constructor fills every
 * slot with the default value. add shifts all entries back one place and drops the oldest once Max
 * is reached; for example, with Max 3 holding C, B, A, adding D leaves D, C, B.
 */
using System;
using System.Collections.Generic;

namespace app
{
    public class History<Node>
    {
        public Node this[int i]
        {
            get 
            {
                if (i < List.Count)
                {
                    return List[i];
                }
                // Reading past the stored entries gives the default value instead of throwing.
                return default(Node);
            }
        }

        public History( int max )
        {
            Max = max;
            List = new List<Node>();
            for (int i = 0; i < max; ++i )
            {
                add(default(Node));
            }
        }

        public void add( Node node )
        {
            // The list grows only until Max, as after clear; once it is full, the shift overwrites
            // the last slot.
            if ( List.Count < Max )
            {
                List.Add( default( Node ) );
            }

            for (int i = List.Count - 1; i > 0; --i )
            {
                List[i] = List[i - 1];
            }
            List[0] = node;
        }

        public void log()
        {
            List.ForEach( node =>
            {
                if ( node != null )
                {
                    via.debug.infoLine( List.IndexOf( node ) + ":" + node.ToString() );
                }
            });
        }

        public void clear()
        {
            // Removes every slot, so the indexer returns the default value until add refills the
            // list.
            List.Clear();
        }

        public void copyTo( History<Node> to )
        {
            for (int i = 0; i < List.Count; ++i )
            {
                if ( i < to.List.Count )
                {
                    to.List[i] = List[i];
                }
                else
                {
                    to.List.Add( List[i] );
                }
            }

            // Max can only grow here, up to the destination's entry count.
            if ( to.Max < to.List.Count )
            {
                to.Max = to.List.Count;
            }
        }

        List<Node> List = new List<Node>();
        int Max = 16;
    }
}
