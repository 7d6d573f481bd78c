/*
 * Plays the three animal levels through Play's commands and checks the stunt jump's length, the
 * joystick's walk and idle clips, the goal that waits for every animal, and the path's debug
 * lines.
 */
using UnityEngine;
using Xunit;

/// <summary>The animal levels. Stunt button 700,380; joystick 100,100.</summary>
public class AnimalTests : Play
{
    static bool Jumping(int level) =>
        level == 2 ? GamePlay.isJumpStarted : level == 3 ? LevelSecondGameplay.isJumpStarted : LevelThreeGamePlay.isJumpStarted;

    // Each level's jump moves the animal for the 2 s clip, 0.8 s less, and 0.5 s less.
    [Theory]
    [InlineData(2, "Goat", "jump", 120)]
    [InlineData(3, "monkey", "Jump", 72)]
    [InlineData(4, "Goat", "Jump", 90)]
    public void StuntButtonJumpsForTheLevelsTime(int level, string animal, string clip, int frames)
    {
        Start(level);
        Run("mouse 700 380 down", "frames 1", "mouse 700 380 up", "frames 30");
        Assert.Equal(clip, Get<Animation>(animal).playing);
        Assert.True(Obj(animal).transform.position.y > 1);
        // The press frame plus 30 plus frames - 31 make frames in all, so the jump flag must last
        // exactly that many: 120, 72 and 90, which at 60 frames a second are 2, 1.2 and 1.5 s.
        Run("frames " + (frames - 31));
        Assert.True(Jumping(level));
        Run("frames 1");
        Assert.False(Jumping(level));
    }

    [Fact]
    public void JoystickWalksAndTheGoatIdlesOnRelease()
    {
        Start(2);
        Run("mouse 150 100 down", "frames 1");
        Assert.Equal("walk", Get<Animation>("Goat").playing);
        Run("mouse 150 100 up", "frames 1");
        Assert.Equal("idleBreathe", Get<Animation>("Goat").playing);
    }

    [Fact]
    public void GoalSucceedsASecondAfterTheLastAnimalEnters()
    {
        Start(2);
        Get<AnimalDetection>("Goal").target = 2;
        new GameObject("Kid").AddComponent<Collider>();
        Run("enter Goal Goat", "frames 120");
        Assert.False(Active("Success"));
        // The second entry meets the target of 2; Success is expected off 60 frames later and on
        // at the 61st, with no TaskComplete call left pending.
        Run("enter Goal Kid", "frames 60");
        Assert.False(Active("Success"));
        Run("frames 1");
        Assert.True(Active("Success"));
        Assert.False(Get<AnimalDetection>("Goal").IsInvoking("TaskComplete"));
    }

    [Fact]
    public void PathGizmosJoinItsPoints()
    {
        Open(3);
        string output = Output("gizmos");
        Assert.Contains("line (0.00, 0.00, 10.00) -> (0.00, 0.00, 20.00)", output);
        Assert.Contains("line (0.00, 0.00, 30.00) -> (0.00, 0.00, 40.00)", output);
        // Split gives one more piece than there are matches, hence the minus one.
        Assert.Equal(3, output.Split("line").Length - 1);
    }
}
