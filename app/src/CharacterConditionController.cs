/*
 * Exposes a character condition as a Wwise property and sets it to Normal when start runs,
 * replacing any value assigned before then.
 */
using via.attribute;

namespace app
{
    [UpdateOrderAttribute(0)]
    public class CharacterConditionController : DoomsBehavior
    {
        [WwisePropertyAttribute]
        public CharacterDefine.Condition Condition;

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();
            Condition = CharacterDefine.Condition.Normal;
        }
    }
}
