using Xunit;

public class TaskTests
{
    [Theory]
    [InlineData(0, "999", 0)]
    [InlineData(0, "1000", 1)]
    [InlineData(0, "25000", 3)]
    [InlineData(18, "2", 2)]
    [InlineData(18, "-1", 3)]
    public void ATierCountsOnceWhenTheValueReachesIt(int index, string value, int tiers)
    {
        Play.Fresh();
        Play.Do("wait 7");
        taskManager tasks = taskManager._instacnce;
        int before = tasks.numtotalcompletetask;
        taskManager.mytaskList[index].currentvalue = value;
        tasks.CheakTasksComplete();
        tasks.CheakTasksComplete();
        Assert.Equal(tiers, tasks.numtotalcompletetask - before);
        Assert.Equal(tiers, tasks.comptletask.Count);
    }
}
