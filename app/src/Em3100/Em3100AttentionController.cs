/*
 * Declares an attention controller subclass that adds nothing to its base.
 */
namespace app.Em3100
{
    public class Em3100AttentionController : AttentionController
    {
    }
}
