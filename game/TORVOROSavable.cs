/*
 * Serializable save record holding version numbers and a sync counter, with overridable hooks for
 * version upgrade, encryption and decryption.
 */
using System;

[Serializable]
public class TORVOROSavable
{
    public long saveSync;

    public short apiSaveVersion = 1;
    public short apiTranslationVersion = 1;
    public short saveVersion = 1;

    public virtual void updateToNewVersion(short oldVersion, short newVersion)
    {
    }

    public virtual void encrypt()
    {

    }

    public virtual void decrypt()
    {

    }

    public void incSync()
    {
        saveSync++;
    }
}
