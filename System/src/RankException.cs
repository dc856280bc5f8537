/*
 * Exception type derived from SystemException, constructed with no message or arguments.
 */
namespace System
{
	using System;
	
	[System.Serializable]	
	public class RankException : SystemException {
		public RankException () {
		}
	}
}
