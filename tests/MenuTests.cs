using UnityEngine;
using Xunit;

public class MenuTests
{
    private static int step(string _button)
    {
        Game.run("tap " + _button);
        return SelectLevelPanelScript.m_LevelNum;
    }

    [Fact]
    public void startConfirmPanelStartsOrOpensTheSelector()
    {
        Game.start();
        SelectLevelPanelScript.m_LevelNum = 0;
        Global.m_LevelNum = 3;
        GameControllerScript.setCurrentGameState(Constants.GameState.START_CONFIRM);
        Assert.Equal(new[] { "--StartConfirmPanel--" }, Game.panels());
        Game.run("tap pushSelectLevelButton");
        Assert.Equal(Constants.GameState.SELECT_LEVEL, Game.state());
        Assert.Equal(3, SelectLevelPanelScript.m_LevelNum);
        Assert.Equal("LevelData003(Clone)", Global.m_LevelDataObject.name);

        GameControllerScript.setCurrentGameState(Constants.GameState.START_CONFIRM);
        Game.run("tap pushStartButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
    }
}
