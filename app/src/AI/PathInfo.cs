/*
 * Plain holder for a path's valid and exist flags and its distance.
 */
namespace app.AI
{
	public class PathInfo
	{
		public bool valid { get; set; }
		public bool exist { get; set; }
		public float distance { get; set; }
	}
}
