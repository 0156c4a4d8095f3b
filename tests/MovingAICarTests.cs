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
        for (float t = 0; t < seconds; t += Program.FrameTime)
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
}
