/*
 * Checks that the level number, the unlocked level, the clear flags and the sound flag written by
 * GameControllerScript's save methods come back after a restart. It also checks that missing,
 * short or malformed files give the defaults. The write helper serializes a value with
 * BinaryFormatter straight into a file under Application.persistentDataPath, skipping the save
 * methods so that wrong types and contents can be planted.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    private static void write(string _fileName, object _value)
    {
        using (FileStream file = File.Create(Application.persistentDataPath + "/" + _fileName))
        {
            new BinaryFormatter().Serialize(file, _value);
        }
    }

    [Fact]
    public void savedValuesAreReadBackAtStart()
    {
        Game.start();
        Global.m_LevelNum = 5;
        Global.m_CouldPlayLevelNumMax = 6;
        Global.m_ClearFlag[5] = 1;
        Global.m_SoundFlag = 0;
        GameControllerScript.saveLevelNum();
        GameControllerScript.saveGameData();
        GameControllerScript.saveSoundFlag();

        Game.restart();
        Assert.Equal(5, Global.m_LevelNum);
        Assert.Equal(6, Global.m_CouldPlayLevelNumMax);
        Assert.Equal(1, Global.m_ClearFlag[5]);
        Assert.Equal(0, Global.m_ClearFlag[4]);
        Assert.Equal(0, Global.m_SoundFlag);

        // A file that holds something other than a string falls back to the defaults.
        write(Global.m_LevelNumFileName, 7);
        // An int array in the sound file gives the default sound flag of 1.
        write(Global.m_SoundFlagFileName, new int[] { 0 });
        Game.restart();
        Assert.Equal(0, Global.m_LevelNum);
        Assert.Equal(1, Global.m_SoundFlag);
    }

    [Fact]
    public void missingShortOrOddSaveDataFallsBack()
    {
        // No files at all: the defaults.
        Game.start();
        Assert.Equal(0, Global.m_LevelNum);
        Assert.Equal(1, Global.m_SoundFlag);
        Assert.Equal(0, Global.m_CouldPlayLevelNumMax);
        Assert.DoesNotContain(1, Global.m_ClearFlag);

        // Fewer than 100 clear flags: all of them come from the fallback.
        Global.m_ClearFlag[0] = 1;
        // Three flags fall short of the 100 expected, so every flag takes its default, even index
        // 0 that was set in memory; the non-numeric level file gives level 0.
        write(Global.m_ClearFlagFileName, "1,1,1");
        write(Global.m_LevelNumFileName, "three");
        Game.restart();
        Assert.DoesNotContain(1, Global.m_ClearFlag);
        Assert.Equal(0, Global.m_LevelNum);

        // A flag other than 0 or 1 reads as 0.
        write(Global.m_ClearFlagFileName, "2,1" + string.Concat(System.Linq.Enumerable.Repeat(",0", 98)));
        Game.restart();
        Assert.Equal(0, Global.m_ClearFlag[0]);
        Assert.Equal(1, Global.m_ClearFlag[1]);
    }
}
