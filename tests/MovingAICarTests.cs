using System;
using UnityEngine;
using Xunit;

// The stand-in's scene and frame loop are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MovingAICarTests
{
    public MovingAICarTests()
    {
        Engine.Clear();
    }

    // Runs frames as the example does, moving each car after each frame.
    static void Run(float seconds, params MovingAICar[] cars)
    {
        for (int frame = 0; frame < Math.Round(seconds / Program.FrameTime); frame++)
        {
            Engine.Tick(Program.FrameTime);
            foreach (MovingAICar car in cars)
            {
                Program.Move(car, Program.FrameTime);
            }
        }
    }

    [Fact]
    public void Driving_SteersAndDrivesTowardTheTargetWaypoint()
    {
        GameObject route = Program.Route(new Vector3(20, 0, 40), new Vector3(-20, 0, 40));
        MovingAICar car = Program.Car(route, Vector3.zero, 0);
        Run(0.5f, car);

        Assert.True(car.FrontLeftWheel.steerAngle > 0 && car.FrontRightWheel.steerAngle > 0);
        Assert.Equal(10000, car.RearRightWheel.motorTorque);
        Assert.True(car.transform.eulerAngles.y > 0);
        Assert.True(Vector3.Distance(car.transform.position, new Vector3(20, 0, 40)) < 40);
    }

    [Fact]
    public void Reset_PutsAFreshBodyBackAtTheStartWithTheFirstSpeed()
    {
        MovingAICar car = Program.Car(Program.Route(new Vector3(20, 0, 40)), new Vector3(5, 0, 0), 30);
        Rigidbody first = car.GetComponent<Rigidbody>();
        first.drag = 0.5f;
        Run(1, car);
        car.Speedofvehicle = 45;
        car.Resetcar();
        Run(0.1f, car);

        Rigidbody body = car.GetComponent<Rigidbody>();
        Assert.NotSame(first, body);
        Assert.Equal(0.5f, body.drag);
        Assert.Equal(1000, body.mass);
        Assert.Equal(5, car.transform.position.x);
        Assert.Equal(0, car.transform.position.z);
        Assert.Equal(30, car.transform.eulerAngles.y);
        Assert.Equal(0, body.velocity.magnitude);
        Assert.False(car.Ismoving);
        Assert.Equal(20, car.Speedofvehicle);
    }

    [Fact]
    public void Boost_RaisesSpeedAndWheelMassForThreeSeconds()
    {
        MovingAICar car = Program.Car(Program.Route(new Vector3(0, 0, 200)), Vector3.zero, 0);
        Run(0.2f, car);
        car.MoveAIenemyCar();
        Run(2.9f, car);
        Assert.Equal(50, car.Speedofvehicle);
        Assert.Equal(1500, car.RearLeftWheel.mass);

        Run(0.2f, car);
        Assert.Equal(20, car.Speedofvehicle);
        Assert.Equal(1000, car.RearLeftWheel.mass);
    }
}
