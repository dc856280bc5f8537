/*
 * On start, hands its GameObject to the GameManager singleton as FullMovieScreen.
 */
using via;

namespace app 
{
public class MovieScreenFull : Behavior{

    public override void start() {
       GameManager inst = SingletonBehavior<GameManager>.Instance;
       inst.FullMovieScreen = this.GameObject;
    }

}
}
