/*
 * Em3000 commands on top of enemy orders: Boolean flag setters, two argument-free notifications
 * and a driving look-at toggle.
 */
using System;

namespace app;

public interface IEm3000Order : IEnemyOrder, ICharacterOrder
{
    void setFlagGetPlayerOut(Boolean isOn);
    void setFlagPlayerInOutCar(Boolean isOn);
    void setFlagPlayerGetInto(Boolean isOn);
    void setFlagEnemyGetIntoEnd();

    void notifyFirstExplosionEnd();

    void setForceLookAtEnableOnDriving(Boolean isOn);
}
