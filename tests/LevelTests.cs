/*
 * Drives levels 2 to 6 through Play's helpers and checks what they share: time frozen behind the
 * mission statement until Btn_Play, Escape pausing only after the police intro, scene-loading
 * buttons, the delayed freeze after success, end dialogs, the countdown and the cameras.
 */
using UnityEngine;
using Xunit;

/// <summary>What every level shares: mission statement, dialogs, timer, police intro, cameras.</summary>
public class LevelTests : Play
{
    [Fact]
    public void LevelWaitsFrozenBehindTheMissionStatementUntilPlay()
    {
        // Open, unlike Start, never presses Play, so the first frame shows the level still frozen.
        Open(5);
        Run("frames 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("MissionStatement"));
        Assert.False(Get<EasyJoystick>("Move_Turn_Joystick").enabled || Get<EasyButton>("StuntButton").enabled);
        Run("click MainCamera Btn_Play");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("MissionStatement"));
        Assert.True(Get<EasyJoystick>("Move_Turn_Joystick").enabled && Get<EasyButton>("StuntButton").enabled);
        Assert.True(Active("ForkLifterControls/PauseButton"));
    }

    [Fact]
    public void EscapePausesAfterThePoliceIntroAndResumeReopensTheWay()
    {
        Start(5, 60);
        Run("key Escape", "frames 1");
        Assert.False(Active("Paused"));
        // Escape is ignored 60 frames after Play and works 150 frames later, once the intro is
        // over.
        Run("frames 150", "key Escape", "frames 1");
        Assert.True(Active("Paused") && TimeController.isGamePaused);
        Assert.Equal(0, Time.timeScale);
        Run("click MainCamera Btn_Resume");
        Assert.False(Active("Paused") || TimeController.isGamePaused);
        Run("key Escape", "frames 1");
        Assert.True(Active("Paused"));
    }

    [Fact]
    public void NextRestartAndMainLoadTheirScenes()
    {
        Start(5);
        Run("click MainCamera Btn_Next");
        Assert.Equal(6, Application.loadedLevel);
        // After Btn_Restart the loaded scene is still 6 and the mission statement is back, so the
        // level starts over.
        Run("frames 1", "click MainCamera Btn_Play", "click MainCamera Btn_Restart", "frames 1");
        Assert.Equal(6, Application.loadedLevel);
        Assert.True(Active("MissionStatement"));
        Run("click MainCamera Btn_Main");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SuccessSavesProgressAndFreezesTimeASecondLater()
    {
        Start(4);
        // Time runs 59 frames after success and freezes on the 60th; the saved LevelOpen is the
        // finished scene's index, 4.
        Run("click MainCamera Dia_Success", "frames 59");
        Assert.True(Active("Success"));
        Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
        Assert.Equal(1, Time.timeScale);
        Run("frames 1");
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("Dia_Failed", "Failed")]
    [InlineData("Dia_GameOver", "GameOver")]
    [InlineData("Dia_TimesUp", "TimesUp")]
    public void EachEndDialogOpensAloneAndShowsAnAdOnPhones(string method, string dialog)
    {
        Start(2);
        Run("platform Android");
        Assert.Contains("advertisement shown", Output("click MainCamera " + method));
        Assert.True(Active(dialog));
        Assert.True(TimeController.isGamePaused);
        // With an end dialog open, Dia_Success is expected to open nothing.
        Run("click MainCamera Dia_Success");
        Assert.False(Active("Success"));
    }

    [Fact]
    public void TimerCountsDownThenTimesUpAndTheVanStopsAnswering()
    {
        Open(5);
        Get<TimeController>("TimeController").levelTime = 3;
        // After 30 frames, half a second of a 3 s timer, the text reads 2; 151 frames later time
        // is over.
        Run("frames 1", "click MainCamera Btn_Play", "frames 30");
        Assert.Equal("2", Get<TextMesh>("TimeController").text);
        Run("frames 151");
        Assert.True(TimeController.isTimeOver && Active("TimesUp"));
        // A press on the gear pad no longer answers: the van stays in forward gear.
        Run("mouse 730 60 down", "frames 1");
        Assert.True(Get<CarController>("Van").isForwardGear);
    }

    [Fact]
    public void TimerStandsStillWhileFrozenOrPaused()
    {
        Open(5);
        Run("frames 60");
        // levelTime keeps its 120 while the level is frozen and again while paused.
        Assert.Equal(120, Get<TimeController>("TimeController").levelTime);
        Run("click MainCamera Btn_Play", "click MainCamera Dia_Paused true", "frames 60");
        Assert.Equal(120, Get<TimeController>("TimeController").levelTime);
    }

    [Fact]
    public void PoliceIntroEndsAfterThreeAndAHalfSecondsOfPlay()
    {
        Start(6, 209);
        Assert.True(Active("PoliceCamera"));
        Assert.False(Rotation.canSteer || PoliceCameraViewDisable.isCamera);
        // 209 frames after Play the police camera still shows; the 210th, 3.5 s at 60 frames a
        // second, turns it off and frees steering.
        Run("frames 1");
        Assert.False(Active("PoliceCamera"));
        Assert.True(Rotation.canSteer && PoliceCameraViewDisable.isCamera);
    }

    [Fact]
    public void CameraButtonsAndTheFollowCamera()
    {
        Start(5);
        Run("click MainCamera InnerCamActive");
        Assert.True(Active("InnerCamera"));
        Run("click MainCamera InnerCamActive", "click MainCamera Rotate_Camera");
        Assert.False(Active("InnerCamera"));
        Assert.Equal(-1, Obj("CameraFollow").transform.forward.z, 3);
        Run("place Van 10 0 20 90", "frames 1");
        Vector3 camera = Obj("MainCamera").transform.position;
        // With the van placed at x 10, z 20, the camera is expected 5.08 lower on x, 2.5 up and
        // level on z after one frame.
        Assert.Equal(10 - 5.08f, camera.x, 3);
        Assert.Equal(2.5f, camera.y, 3);
        Assert.Equal(20, camera.z, 3);
    }
}
