/*
 * Save hooks for enemies: create, fill and read EnemySaveDataClass and EnemyStampSaveDataClass
 * instances, with prepareToSave and isReadyToSave for save readiness.
 */
using System;

namespace app;

public interface IEnemySaveTarget
{
    void saveData(EnemyStatus.EnemySaveDataClass savedata);
    void loadData(EnemyStatus.EnemySaveDataClass savedata);
    void prepareToSave();
    Boolean isReadyToSave { get; }
    EnemyStatus.EnemySaveDataClass makeSaveInstance();

    void saveStampData(EnemyStatus.EnemyStampSaveDataClass savedata);
    void loadStampData(EnemyStatus.EnemyStampSaveDataClass savedata);
    EnemyStatus.EnemyStampSaveDataClass makeStampSaveInstance();
}
