/*
 * Declares MotionGroupID values from literal Guids with integers 0 and 0, exposes them as static
 * readonly fields, and lists only the current ones in AllIDs. Catch2 through Catch4 are marked
 * Obsolete, so naming them draws a compiler warning.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8100Grapple
	{
		/// <summary>
		/// Empty constructor. Every member is static, so an instance holds no state.
		/// </summary>
		public em8100Grapple()
		{
		}
		
		/// <summary>
		/// 掴み
		/// </summary>
		public static readonly MotionGroupID Catch = new MotionGroupID( new Guid( "59ddb85f-d80f-434d-be23-90f8a5a7306e" ), 0, 0 );
		
		/// <summary>
		/// 掴み-0-0
		/// </summary>
		public static readonly MotionGroupID Catch1 = new MotionGroupID( new Guid( "819d8b96-5f9d-4fc2-a4f0-205864b7b53a" ), 0, 0 );
		
		/// <summary>
		/// 掴み-0-1
		/// </summary>
		[Obsolete( "It will be removed on and after 2015/10/26"  )]
		public static readonly MotionGroupID Catch2 = new MotionGroupID( new Guid( "06368086-49ee-4962-9f1b-558a6d633380" ), 0, 0 );
		
		/// <summary>
		/// 掴み-1-2
		/// </summary>
		[Obsolete( "It will be removed on and after 2015/10/26"  )]
		public static readonly MotionGroupID Catch3 = new MotionGroupID( new Guid( "b40cdd79-7def-44f9-8294-02a110fa7da8" ), 0, 0 );
		
		/// <summary>
		/// 掴み-2-1
		/// </summary>
		[Obsolete( "It will be removed on and after 2015/10/26"  )]
		public static readonly MotionGroupID Catch4 = new MotionGroupID( new Guid( "86c771d0-b142-4738-bc85-61337c0cd298" ), 0, 0 );
		
		/// <summary>
		/// Only Catch and Catch1. The three Obsolete fields are left out, so loops over the array
		/// see two IDs. It must stay below the fields it reads.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			Catch, 
			Catch1, 
		};
	}
}
