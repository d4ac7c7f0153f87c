/*
 * Tests task tracking. A run's best score is stored as task 0's value, shown in the achievement
 * text, counted in the menu's completed-task total and kept over a restart. Checking completion
 * twice must count each tier once.
 */
using UnityEngine;
using Xunit;

public class TaskTests
{
    [Fact]
    public void ARunBeatingTheBestRecordsItShowsTheAchievementAndTheMenuCountsIt()
    {
        RunTests.Run(2);
        // At most 80 moves, so the loop ends even if the score stays below 100.
        for (int i = 0; i < 80 && playercontrol.score < 100; i++) RunTests.Move();
        RunTests.Die();
        Play.Do("send GameManger OnJumpFuHuo", "wait 2");
        int best = int.Parse(taskManager.mytaskList[0].currentvalue);
        Assert.True(best >= 100 && best >= playercontrol.score);
        Assert.Contains("最高分数 100", Play.Do("show"));
        Play.Do("send GameManger _OnmemuButtonDown", "wait 3", "send Uimanager _OnBackButtondown");
        // The menu's best score must equal the task's value.
        Assert.Equal(best, (int)GameSetting.maxscore);
        Assert.Equal(taskManager._instacnce.numtotalcompletetask.ToString(), Uimanager._instance.textcompletetask.text);
        Assert.NotEqual("0", Uimanager._instance.textcompletetask.text);
        Play.Restart();
        Play.Do("wait 7", "send Uimanager _OnBackButtondown");
        Assert.Equal(best.ToString(), taskManager.mytaskList[0].currentvalue);
        Assert.NotEqual("0", Uimanager._instance.textcompletetask.text);
    }

    [Theory]
    [InlineData(0, "99", 0)]
    [InlineData(18, "2", 2)]
    [InlineData(18, "-1", 3)]
    public void ATierCountsOnceWhenTheValueReachesIt(int index, string value, int tiers)
    {
        // Fresh starts from an empty save, so before is the count with no saved progress.
        Play.Fresh();
        Play.Do("wait 7");
        taskManager tasks = taskManager._instacnce;
        int before = tasks.numtotalcompletetask;
        taskManager.mytaskList[index].currentvalue = value;
        // The second check must add nothing: each reached tier is counted and listed in
        // comptletask only once.
        tasks.CheakTasksComplete();
        tasks.CheakTasksComplete();
        Assert.Equal(tiers, tasks.numtotalcompletetask - before);
        Assert.Equal(tiers, tasks.comptletask.Count);
    }
}
