/*
 * Declares three delegate types with the same shape, a void method taking the selected index, so a
 * method with that signature converts to any of them.
 */
using via;

namespace app
{
    public delegate void onOptionApply(int selectIndex);
    public delegate void onOptionDecide(int selectIndex);
    public delegate void onOptionValueChange(int selectIndex);
}
