/*
 * Each frame while the player found by PlayerGameObjectTag is within RangeDistance on the
 * horizontal plane, this starts every stopped or finished timeline on direct children and plays
 * this object's movie if it is ready. The range check returns false unless IsChapter1Room is set.
 */
using via;
using via.timeline;
using via.movie;

public class MovieInitiator : Behavior
{
	public bool IsChapter1Room;
	public string PlayerGameObjectTag = "PlayerTest";
	public float RangeDistance = 2.0f;

	bool IsPlayerInRange(float distance)
	{
		if(IsChapter1Room)
		{
			vec3 playerPosition = SceneManager.CurrentScene.findGameObjectsWithTag(PlayerGameObjectTag)[0].Transform.Position;
			vec3 offset = playerPosition - GameObject.Transform.Position;
			// Height is dropped and squared lengths are compared, e.g. distance 2 gives a limit of
			// 4.
			offset.y = 0.0f;
			return vector.lengthSq(offset) < math.powf(distance, 2.0f);
		}
		return false;
	}

	public override void start()
	{
		base.start();
	}

	public override void update()
	{
		base.update();

		if(IsPlayerInRange(RangeDistance))
		{
			foreach(Transform child in GameObject.Transform.Children)
			{
				Timeline timeline = child.GameObject.getComponent<Timeline>();
				if(timeline != null)
				{
					if(timeline.PlayState == PlayState.Stopped || timeline.PlayState == PlayState.Finished)
					{
						timeline.PlayState = PlayState.Playing;
					}
				}
			}

			Movie movie = GameObject.getComponent<Movie>();
			if(movie != null)
			{
				if(movie.InternalState == Movie.PlayState.Ready)
				{
					movie.play();
				}
			}
		}
	}
}
