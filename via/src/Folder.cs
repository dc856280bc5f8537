/*
 * Wraps a native scene folder: properties and the activate, deactivate and destroy calls go
 * straight to native code, while equality and the tree walks are written in C#. When one side is
 * null, the == and != operators decide by Valid, and the bool conversion and both walks use that
 * through != null, so a folder whose Valid is false reads as null. Both walks start at the private
 * Child link and follow Next through siblings, lazily, so each link is read only as the caller
 * advances.
 */
using System;
using System.Runtime.CompilerServices;

namespace via
{
     /// <summary>
     /// Native scene folder with the same null-or-invalid equality rule as Component.
     /// </summary>
     [via.attribute.NativeType]
     public class Folder
     {
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern void destroy(via.Folder folder);
          public extern System.String Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.String Path { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.Boolean Update { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.Boolean Draw { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.Boolean Active { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.Boolean Valid { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.Boolean Ready { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.Boolean SceneFolder { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern via.Folder Parent { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          private extern via.Scene Scene { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          private extern via.Folder Child { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          private extern via.Folder Next { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.String Tag { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern System.Boolean UpdateSelf { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern System.Boolean DrawSelf { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern System.Boolean Standby { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern void activate();
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern void activate(System.Boolean sync);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern void deactivate();
          /// <summary>
          /// Uses the overloaded != operator, so an invalid folder is false.
          /// </summary>
          public static implicit operator bool(Folder obj) { return obj != null; }
          /// <summary>
          /// Null on either side matches a null or invalid folder; otherwise equality is by
          /// reference.
          /// </summary>
          public static bool operator ==(Folder x, Folder y)
          {
               // Short-circuiting means y.Valid is read only when y is non-null, so comparing two
               // nulls never calls into native code.
               if( ReferenceEquals(x, null) ){ return (ReferenceEquals(y, null)) || (y.Valid == false); }
               else if( ReferenceEquals(y, null) ){ return (ReferenceEquals(x, null)) || (x.Valid == false); }
               // With both sides non-null, Valid is not consulted, so two references to the same
               // invalid folder still compare equal.
               return ReferenceEquals(x, y);
          }
          /// <summary>
          /// Exact negation of ==: for x null and y non-null, the result is true only when y.Valid
          /// is true.
          /// </summary>
          public static bool operator !=(Folder x, Folder y)
          {
               if( ReferenceEquals(x, null) ){ return (!ReferenceEquals(y, null)) && (y.Valid == true); }
               else if( ReferenceEquals(y, null) ){ return (!ReferenceEquals(x, null)) && (x.Valid == true); }
               // Two distinct non-null folders are unequal even when both are invalid.
               return !ReferenceEquals(x, y);
          }
          /// <summary>
          /// Depth-first with each child's descendants yielded before that child; cur != null uses
          /// the overload, so an invalid folder ends the walk.
          /// </summary>
          internal System.Collections.Generic.IEnumerable<Folder> getAllSubFolders()
          {
               var cur = Child;
               // A folder whose Valid is false ends the walk, and so do any siblings after it.
               while(cur != null)
               {
                    // For a child A with its own child B and a sibling C, the order is B, A, C;
                    // each level nests another iterator, so every item passes through one iterator
                    // per depth level.
                    foreach(var fd in cur.getAllSubFolders())
                    {
                         yield return fd;
                    }
                    yield return cur;
                    // Next is read only after the caller resumes, so stopping early never reads
                    // the remaining sibling links.
                    cur = cur.Next;
               }
               yield break;
          }
          /// <summary>
          /// Direct children only, from Child along Next; stops at the first null or invalid
          /// folder.
          /// </summary>
          public System.Collections.Generic.IEnumerable<Folder> Folders
          {
               get
               {
                    var cur = Child;
                    while(cur != null)
                    {
                         yield return cur;
                         // Like the walk above, Next is read lazily, so stopping early leaves
                         // later siblings unread.
                         cur = cur.Next;
                    }
                    yield break;
               }
          }
     }

}
