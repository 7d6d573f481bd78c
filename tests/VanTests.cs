/*
 * Drives the van levels, 5 and 6, by pressing the screen pads listed on the class, and checks
 * wheel torque, steering and its limit, indicators and turn signs, barriers, the forklift and the
 * two-stage parking run. Tests that steer pass 210 intro frames to Start, since the police intro
 * blocks steering until then.
 */
using UnityEngine;
using Xunit;

/// <summary>The prison-van levels. Pads: gas 730,150; gear 730,60; brake 620,100; lift 520,100; wheel 260,110.</summary>
public class VanTests : Play
{
    static WheelCollider Wheel(string name) => Get<WheelCollider>(name);

    [Fact]
    public void PadsDriveTheRearWheelsByMouseAndByTouch()
    {
        Start(5);
        Run("mouse 730 150 down", "frames 1");
        Assert.Equal(18, Wheel("WheelRL").motorTorque);
        Assert.Equal(18, Wheel("WheelRR").motorTorque);
        Assert.Equal(0, Wheel("WheelFL").motorTorque);
        Run("mouse 730 150 up", "frames 1", "mouse 730 60 down", "frames 1", "mouse 730 60 up", "frames 1");
        Assert.Equal(0, Wheel("WheelRL").motorTorque);
        Assert.Equal("gearReverse", Get<SpriteRenderer>("GearPad").sprite.name);
        Run("mouse 730 150 hold", "frames 1");
        // After the gear pad switches to reverse, the same gas pad gives -18.
        Assert.Equal(-18, Wheel("WheelRR").motorTorque);
        Run("mouse 620 100 down", "frames 1");
        // The brake sets 1000 on front and rear wheels and takes the drive off.
        Assert.Equal(1000, Wheel("WheelFL").brakeTorque);
        Assert.Equal(1000, Wheel("WheelRR").brakeTorque);
        Assert.Equal(0, Wheel("WheelRR").motorTorque);

        Start(6, 0, "Android");
        // Input.EndFrame keeps a held touch as Stationary, so the gas stays pressed through the 30
        // frames.
        Run("touch 730 150 Began", "frames 30");
        Assert.Equal(18, Wheel("WheelRL").motorTorque);
        // Input.EndFrame drops an Ended touch after the frame that saw it, so the second frame
        // runs with no touch at all.
        Run("touch 730 150 Ended", "frames 1", "frames 1");
        Assert.Equal(0, Wheel("WheelRL").motorTorque);
    }

    [Fact]
    public void FourWheelDriveRampsAndPause()
    {
        Open(5);
        PlayerPrefs.SetInt("fourwheeldrive", 1);
        Run("frames 1", "click MainCamera Btn_Play", "collide Van Ramp", "mouse 730 150 down", "frames 1");
        // On the ramp all four wheels get 54, three times 18; off it, four-wheel drive keeps the
        // front on 18.
        Assert.Equal(54, Wheel("WheelFL").motorTorque, 3);
        Assert.Equal(54, Wheel("WheelRR").motorTorque, 3);
        Run("part Van Ramp", "frames 1");
        Assert.Equal(18, Wheel("WheelFR").motorTorque);
        Run("click Van Pause true", "frames 5");
        // Five frames into the pause FL brakes at 1800 and RL has no drive.
        Assert.Equal(1800, Wheel("WheelFL").brakeTorque);
        Assert.Equal(0, Wheel("WheelRL").motorTorque);
    }

    [Fact]
    public void SteeringWheelTurnsWheelsDisksAndIndicators()
    {
        Start(5, 210);
        // 260,158 is the wheel's top and 308,110 its right, a quarter turn clockwise; 90 degrees
        // of wheel gives 10 of steer.
        Run("mouse 260 158 down", "frames 1", "mouse 308 110 hold", "frames 2");
        Assert.Equal(10, Wheel("WheelFL").steerAngle, 2);
        Assert.Equal(10, Wheel("WheelFR").steerAngle, 2);
        Assert.Equal(10, Obj("DiskFL").transform.rotation.eulerAngles.y, 2);
        Run("frames 6");
        Assert.True(Active("Indicator0"));
        Assert.False(Active("Indicator1"));
    }

    [Fact]
    public void WheelStopsAtItsLimitAndReturnsOnRelease()
    {
        Start(5, 210);
        // Three and a half clockwise turns from the top: the wheel stops at 270 degrees.
        Run("mouse 260 158 down", "frames 1");
        // Fourteen quarter turns, i % 4 stepping right, bottom, left, top, end at the bottom after
        // 3.5 turns, far past the 270-degree stop, which gives steer 30.
        for (int i = 0; i < 14; i++)
            Run(new[] { "mouse 308 110 hold", "mouse 260 62 hold", "mouse 212 110 hold", "mouse 260 158 hold" }[i % 4], "frames 1");
        Run("frames 1");
        Assert.Equal(30, Get<CarController>("Van").steer, 2);
        // Back to the right is a quarter turn anticlockwise: 180 degrees, steer 20, so turns past
        // the stop are not counted.
        Run("mouse 308 110 hold", "frames 1");
        Assert.Equal(20, Get<CarController>("Van").steer, 2);
        Run("mouse 212 110 up", "frames 40");
        Assert.Equal(0, Get<CarController>("Van").steer);
        Assert.Equal(0, Wheel("WheelFR").steerAngle);
    }

    [Fact]
    public void IndicatorsBlinkOnTheSideOfTheSteerAndTurnSignsSwitch()
    {
        Start(5);
        var car = Get<CarController>("Van");
        car.steer = -5;
        // At steer -5 Indicator1 is on at frame 7, off at 13 and on at 19, a toggle every 6
        // frames.
        Run("frames 7");
        Assert.True(Active("Indicator1"));
        Run("frames 6");
        Assert.False(Active("Indicator1"));
        Run("frames 6");
        Assert.True(Active("Indicator1"));
        Assert.False(Active("Indicator0"));
        car.steer = 0;
        Run("frames 6");
        Assert.False(Active("Indicator0") || Active("Indicator1"));

        // Each turn trigger shows its own sign and hides the one shown before.
        Run("enter Van TurnLeft");
        Assert.True(Active("SignLeft"));
        Run("enter Van TurnRight");
        Assert.True(Active("SignRight") && !Active("SignLeft"));
        Run("enter Van TurnLefts");
        Assert.True(Active("SignLefts") && !Active("SignRight"));
        Run("enter Van TurnLeftss");
        Assert.True(Active("SignLeftss") && !Active("SignLefts"));
    }

    [Theory]
    [InlineData("BarrierZone", "Barrier", "BarriorUP", "BarriorDown")]
    [InlineData("Jail1Zone", "Jail1Barrier", "Jail1BrriorUp", "Jail1BrriorDown")]
    [InlineData("Jail2Zone", "Jail2Barrier", "Jail2BrriorUp", "Jail2BrriorDown")]
    public void BarrierRisesWhileTheVanIsInItsZone(string zone, string barrier, string up, string down)
    {
        Start(5);
        // Inside the zone the barrier plays its up clip and Body's collider is off; leaving
        // reverses both.
        Run("enter Van " + zone);
        Assert.Equal(up, Get<Animation>(barrier).playing);
        Assert.False(Get<Collider>("Body").enabled);
        Run("exit Van " + zone);
        Assert.Equal(down, Get<Animation>(barrier).playing);
        Assert.True(Get<Collider>("Body").enabled);
    }

    [Fact]
    public void ForkliftRisesAndLowersByMouse()
    {
        Start(5);
        Run("mouse 520 100 down", "frames 1", "mouse 520 100 up");
        Assert.Equal("lifterUp", Get<Animation>("ForkLift").playing);
        Assert.True(Get<Rigidbody>("Van").isKinematic);
        // A second click while the lift rises starts nothing.
        Run("mouse 520 100 down", "frames 1", "mouse 520 100 up", "frames 99");
        Assert.True(Get<CarController>("Van").isliftUp);
        Assert.False(Get<Rigidbody>("Van").isKinematic);
        Run("mouse 520 100 down", "frames 91");
        Assert.Equal("lifterDown", Get<Animation>("ForkLift").playing);
        Assert.False(Get<CarController>("Van").isliftUp);
    }

    [Fact]
    public void ForkliftRisesAndLowersByTouch()
    {
        Start(5, 0, "Android");
        Run("touch 520 100 Began", "frames 1", "touch 520 100 Ended", "frames 90");
        Assert.True(Get<CarController>("Van").isliftUp);
        Assert.Equal("joyReverse", Get<SpriteRenderer>("LiftPad").sprite.name);
        Run("touch 520 100 Began", "frames 1", "touch 520 100 Ended", "frames 90");
        Assert.False(Get<CarController>("Van").isliftUp);
        Assert.Equal("lifterDown", Get<Animation>("ForkLift").playing);
    }

    [Fact]
    public void TwoStageParkingWithThePrisonerEndsInSuccess()
    {
        Start(5, 210);
        // Parking at 8, 46.2 in Parking1 hides the gas pad and that spot, opens the left door and
        // hands the camera to the prisoner.
        Run("place Van 8 0 46.2 0", "frames 1", "stay Van Parking1");
        Assert.False(Active("GasPad") || Active("Parking1"));
        Assert.True(Active("Prisoner") && Active("Parking2"));
        Assert.Equal("prisonVanDoorleftOpenAnim", Get<Animation>("LeftDoor").playing);
        Assert.Equal(Obj("Prisoner").transform, Get<SmoothFollow>("MainCamera").target);

        // 77 frames after the prisoner hits PrisonerZone1 it is still shown; on the 78th it goes,
        // and the gas pad, steering and camera return to the van.
        Run("hit Prisoner PrisonerZone1", "frames 77");
        Assert.True(Active("Prisoner"));
        Run("frames 1");
        Assert.False(Active("Prisoner"));
        Assert.True(Active("GasPad") && Get<Rotation>("Van").enabled);
        Assert.Equal(Obj("Van").transform, Get<SmoothFollow>("MainCamera").target);

        Obj("PrisonerStart").transform.position = new Vector3(3, 0, 80);
        Run("place Van 8 0 86.2 0", "frames 1", "stay Van Parking2");
        Assert.True(Active("Prisoner") && Active("PrisonerZone2"));
        Assert.Equal(new Vector3(3, 0, 80), Obj("Prisoner").transform.position);
        Assert.False(Rotation.canSteer);
        Run("hit Prisoner PrisonerZone2");
        Assert.True(Active("Success"));
        Assert.Equal("prisonVanDoorleftCloseAnim", Get<Animation>("LeftDoor").playing);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void ParkingCountsOnlyInsideItsAngleWindow()
    {
        Start(5);
        var parking = Get<ParrallelParking>("Van");
        Run("place Van 0 0 50 0", "frames 1");
        // Only 8, 46.2 starts parking; at 0, 50, and at 8, 40 even with a stay in Parking1, it
        // stays off.
        Assert.False(parking.isActiveParking);
        Run("place Van 8 0 40 0", "frames 1", "stay Van Parking1");
        Assert.False(parking.isActiveParking);
        Assert.True(Active("Parking1"));
        Run("place Van 8 0 46.2 0", "frames 1");
        Assert.True(parking.isActiveParking);
        Assert.False(parking.isActiveParkingEnd);
    }
}
