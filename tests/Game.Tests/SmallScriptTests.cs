/*
 * Checks small scene scripts: the retry callback of the error screen, episode panel setup, the
 * loading screen's animation and delayed load, the timing of blood spills, the start of static
 * enemies and DontDestroy across scene loads. Each test loads a scene, finds the component and
 * drives it through public methods or SendMessage. It then advances the engine to observe the
 * timed behaviour.
 */
using UnityEngine;
using Xunit;

public class SmallScriptTests : GameTest
{
    [Fact]
    public void ErrorScreenShowsAMessageAndRetriesOnce()
    {
        Load("Menu");
        ErrorScreenHandler error = Find<ErrorScreenHandler>();
        AnimateTweenUsingPositionArray screen = error.GetComponent<AnimateTweenUsingPositionArray>();
        int retries = 0;
        // A retry while no message is shown leaves the screen hidden at position 1.
        error.SendMessage("ErrorRetryPressed");
        Assert.Equal(1, screen.CurrentPosition);

        // Showing sets the first TextMesh to the message and slides the screen in. Two retry
        // presses call the callback only once, and the screen ends up hidden again.
        error.ShowErrorScreen("No connection", () => retries++);
        Assert.Equal("No connection", error.GetComponentsInChildren<TextMesh>()[0].text);
        Assert.Equal(0, screen.CurrentPosition);
        error.SendMessage("ErrorRetryPressed");
        error.SendMessage("ErrorRetryPressed");
        Assert.Equal(1, retries);
        Assert.Equal(1, screen.CurrentPosition);
    }

    [Fact]
    public void EpisodePanelIsTitledAndUnlocked()
    {
        Load("Menu");
        EpisodePanelData episode = Find<EpisodePanelData>();
        // Episode numbers start at 1, so episode 2 uses image index 1 for both the active and the
        // inactive sprite.
        episode.initialize(2);
        Assert.Equal("EPISODE 2", episode.Title.text);
        Assert.Same(episode._EpisodeImages[1], episode.ActiveImage.sprite);
        Assert.Same(episode._EpisodeImages[1], episode.InactiveImage.sprite);

        // Unlocking swaps the inactive panel for the active one.
        episode.UnlockEpisode();
        Assert.True(episode.ActivePanel.activeSelf);
        Assert.False(episode.InActivePanel.activeSelf);
    }

    [Fact]
    public void LoadingSceneAnimatesAndLoadsItsTarget()
    {
        SwitchScreenScript.Target = "Level1";
        Load("LoadingScene");
        TextMesh loading = Find<SwitchScreenScript>().loading;
        Assert.Equal(Constants.Android_Scene.LOADING, Constants.Current_Scene);
        // One dot is added each second, and the target scene loads after the third second.
        Assert.Equal("Loading.", loading.text);
        Engine.Run(1);
        Assert.Equal("Loading..", loading.text);
        Engine.Run(1);
        Assert.Equal("Loading...", loading.text);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Engine.Run(1);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void BloodSpillGrowsAtTheEnemyDetached()
    {
        Load("Level1");
        bloodSpillScript blood = Find<bloodSpillScript>();
        // The spill starts green and at zero scale, attached under the script's own object.
        Assert.Equal(Color.green.g, blood.bloodSpill.GetComponent<SpriteRenderer>().color.g);
        Assert.Equal(0f, blood.bloodSpill.transform.localScale.x);
        Transform enemy = GameObject.Find("Enemy3").transform;
        enemy.position = new Vector3(5, 2, 30);
        // The spill is delayed: at 0.9 seconds it is still attached, and by about six seconds it
        // has detached, moved to the enemy's position and grown to between 0.8 and 1 on y.
        blood.spillBlood(enemy, 1);
        Engine.Run(0.9f);
        Assert.Same(blood.transform, blood.bloodSpill.transform.parent);

        Engine.Run(5.2f);
        Assert.Null(blood.bloodSpill.transform.parent);
        Assert.Equal("(5.0, 2.0, 30.0)", blood.bloodSpill.transform.position.ToString());
        Assert.InRange(blood.bloodSpill.transform.localScale.y, 0.8f, 1f);
    }

    [Fact]
    public void NothingSpillsWhenTheEnemyIsDestroyedDuringTheWait()
    {
        Load("Level1");
        bloodSpillScript blood = Find<bloodSpillScript>();
        GameObject enemy = GameObject.Find("Enemy1");
        blood.spillBlood(enemy.transform, 1);
        // Destroying the enemy during the delay cancels the spill, which stays attached and at
        // zero scale.
        Object.Destroy(enemy);
        Engine.Run(5);

        Assert.NotNull(blood.bloodSpill.transform.parent);
        Assert.Equal(0f, blood.bloodSpill.transform.localScale.x);
    }

    [Fact]
    public void StaticEnemiesStartOnceAfterBeginIsPressed()
    {
        Load("Level1");
        Engine.Run(1);
        Sniper3DStaticEnemyHandler handler = Find<Sniper3DStaticEnemyHandler>();
        // Enemies are not static until BeginPressed is set. Once it is, Enemy0 and Enemy1 each
        // take their static post and log it once, and Enemy2 does not.
        Assert.False(handler.StaticEnemies[0].IsStatic);

        Constants.BeginPressed = true;
        Engine.Run(1);
        Assert.True(handler.StaticEnemies[1].IsStatic);
        Assert.Equal(1, LogCount("Enemy0 holds its static post"));
        Assert.Equal(1, LogCount("Enemy1 holds its static post"));
        Assert.Equal(0, LogCount("Enemy2 holds"));
    }

    [Fact]
    public void DontDestroyKeepsItsObjectThroughALoad()
    {
        Load("Menu");
        GameObject music = Find<DontDestroy>().gameObject;
        // The marked object survives the load of Level1 while the menu Canvas is gone.
        Load("Level1");

        Assert.True(music);
        Assert.Null(GameObject.Find("Canvas"));
        Assert.True(Find<DontDestroy>());
    }
}
