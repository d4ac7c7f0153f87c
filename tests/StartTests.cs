using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoReachesTheLoadingSceneThroughItsAnimationEvent()
    {
        Play.Fresh();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play.Do("wait 2");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play.Do("wait 2");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
