/*
 * Checks the player controller in the lab scene. It covers walking and running distances, turning
 * with the camera following, aiming and firing, messages and camera switching, and damage with the
 * hp states that set speed, step sound and animator. It also covers restoring position and hp on
 * reload, and the pause window's time scale and exit paths.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void PlayerWalksRunsTurnsAndTheCameraFollows()
    {
        // A walk with count 15 covers 2.2 * 15 / 30 = 1.1.
        var log = Run("LAB", "", "15 Vertical=1");
        Assert.Contains("anim Player cond=1", log);
        Assert.Equal(2.2f * 15 / 30, Pos("Player").z, 3);
        Assert.Contains("anim Player cond=2", Then("15 Vertical=1 Run"));
        // Running adds 4.7 * 15 / 30 = 2.35, for 3.45 in all.
        Assert.Equal(2.2f * 15 / 30 + 4.7f * 15 / 30, Pos("Player").z, 3);
        Assert.Contains("anim Player cond=-1", Then("Vertical=-1"));
        Then("10 Horizontal=1");
        var player = Engine.Find("Player").transform;
        var camera = Engine.Find("MainCamera").transform;
        // Ten counts of Horizontal=1 turn the player to yaw 10.
        Assert.Equal(10f, player.eulerAngles.y, 2);
        Assert.Equal(player.eulerAngles.y, camera.eulerAngles.y, 2);
        Assert.Equal(20f, camera.eulerAngles.x, 2);
        Assert.True(camera.position.y > player.position.y);
        // The camera sits above and behind: a point one unit ahead of the player is farther from
        // it than the player is.
        Assert.True(Vector3.Distance(player.position + player.forward, camera.position) > Vector3.Distance(player.position, camera.position));
    }

    [Fact]
    public void AimingLightsTheFlashlightAndDrawsOnce()
    {
        var log = Run("LAB", "", "3 Aiming");
        Assert.True(On("FlashlightSpot") && On("FlashlightHalo"));
        Assert.Contains("anim Player cond=3", log);
        // The sound plays once across the whole three-count aim, and plays again for a fresh aim
        // after release.
        Assert.Single(log.Split('\n'), l => l == "sound Player: PrepareWeapon");
        Then("");
        Assert.False(On("FlashlightSpot") || On("FlashlightHalo"));
        Assert.Contains("sound Player: PrepareWeapon", Then("Aiming"));
    }

    [Fact]
    public void ActionMessagesCamerasFireAndMoveToPoint()
    {
        Run("LAB", "");
        var messages = new List<string>();
        // One Action press reaches attached handlers as a single Action message.
        MessageReceiver.Instance.AttachToMessage(messages.Add);
        Then("Action", "");
        Assert.Equal(new[] { "Action" }, messages);
        Assert.Contains("anim Player trigger Pickup", Then("call MessageReceiver Message PickUp"));
        // ChangeFPCamera toggles between the first-person and trigger cameras and swaps the button
        // sprite.
        Assert.Contains("sprite CameraButton: CameraActive", Then("call Player ChangeFPCamera"));
        Assert.True(On("FPCamera") && !On("TriggerCamera"));
        Assert.Contains("sprite CameraButton: CameraInactive", Then("call Player ChangeFPCamera"));
        Assert.True(!On("FPCamera") && On("TriggerCamera"));
        var log = Then("call Player SetFireAim");
        Assert.Contains("anim Player trigger Fire", log);
        Assert.Contains("sound Player: Shot", log);
        Then("call Player MoveToPoint Point1");
        Assert.Equal(Pos("Point1"), Pos("Player"));
    }

    [Fact]
    public void ALaterRunRestoresSavedPositionAndHp()
    {
        Run("LAB", "", "15 Vertical=1", "call Player GetDamage 60 0", "");
        var log = Run("LAB", "");
        // The reload restores z = 1.1 from the walk and hp 40, along with the speed, animator and
        // step sound of the middle state.
        Assert.Equal(1.1f, Pos("Player").z, 3);
        Assert.Equal(40, PlayerController.Instance.hp);
        Assert.Contains("anim Player controller MiddleHealthController", log);
        Assert.Equal(0.7f, PlayerController.Instance.speedForward);
        Assert.Equal("StepsNormal", Get<AudioSource>("Steps").clip.name);
    }

    [Fact]
    public void DamageLowersSpeedsAndDeathOpensTheDeadWindow()
    {
        var log = Run("LAB", "", "call Player GetDamage 60 0", "");
        var player = PlayerController.Instance;
        Assert.Equal(40, player.hp);
        Assert.Equal(0.7f, player.speedForward);
        Assert.Contains("anim Player controller MiddleHealthController", log);
        Assert.Contains("anim Player trigger Damage", log);
        Assert.Equal("StepsNormal", Get<AudioSource>("Steps").clip.name);
        Assert.False(On("DeadWindow"));
        // Another 40 damage brings hp to 0 and opens the dead window, and a further hit keeps hp
        // at 0.
        log = Then("call Player GetDamage 40 0");
        Assert.Contains("text DeadText: You are dead", log);
        Assert.Contains("text DeadBtnText: Exit", log);
        Then("call Player GetDamage 1 0");
        Assert.Equal(0, player.hp);
        Assert.Contains("scene Menu", Then("Exit"));
    }

    [Fact]
    public void HpStatesAndTheCap()
    {
        Run("LAB", "");
        var player = PlayerController.Instance;
        // The bounds are: above 50 is Good, 21 to 50 is Normal, and 20 and below is Bad.
        foreach (var (hp, state) in new[] { (51, HPState.Good), (50, HPState.Normal), (21, HPState.Normal), (20, HPState.Bad) })
        {
            player.hp = hp;
            Assert.Equal(state, player.GetPlayerState);
            Assert.Equal((int)state, player.GetHPState);
        }
        // The bar shows hp / 100, so the last value set, 20, gives 0.2.
        Assert.Contains("size HPBar 0.2", Then(""));
        var log = Then("call Player AddHP 200");
        // Healing caps at 100, which switches to the good speed of 1.5 and the good step sound.
        Assert.Equal(100, player.hp);
        Assert.Equal(1.5f, player.speedForward);
        Assert.Equal("StepsGood", Get<AudioSource>("Steps").clip.name);
        Assert.Contains("size HPBar 1", log);
    }

    [Fact]
    public void PauseStopsTimeResumesAndReturnsToMenu()
    {
        Run("LAB", "", "Exit", "");
        Assert.True(On("PauseWindow"));
        // Pausing drops the time scale near zero. Action resumes it at 1, and exiting to the menu
        // also leaves it at 1.
        Assert.True(Time.timeScale < 0.001f);
        Then("Action", "");
        Assert.False(On("PauseWindow"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("scene Menu", Then("Exit", "", "Vertical=-1", "", "Action"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseCallsAndTheGameOverWipe()
    {
        Run("LAB", "", "Exit", "");
        Then("call PauseWindow OnResume");
        Assert.False(On("PauseWindow"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("scene Menu", Then("call PauseWindow OnExit"));
        Run("LAB", "");
        PlayerPrefs.SetInt("BigCyringeBought", 1);
        // The game-over exit clears NotFirstLaunch but keeps BigCyringeBought.
        Assert.Contains("scene Menu", Then("call PauseWindow ExitOnGameover"));
        Assert.Equal(0, PlayerPrefs.GetInt("NotFirstLaunch"));
        Assert.Equal(1, PlayerPrefs.GetInt("BigCyringeBought"));
    }
}
