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
        write(Global.m_SoundFlagFileName, new int[] { 0 });
        Game.restart();
        Assert.Equal(0, Global.m_LevelNum);
        Assert.Equal(1, Global.m_SoundFlag);
    }
}
