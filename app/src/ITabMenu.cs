/*
 * Three Boolean checks a tab menu answers about switching tabs and closing its parent.
 */
using System;

namespace app;

public interface ITabMenu
{
    Boolean isCanSwitch();
    Boolean isCanSwitch2Anoter();
    Boolean isCanParentClose();
}
