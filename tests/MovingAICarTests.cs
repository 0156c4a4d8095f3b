using System;
using UnityEngine;
using Xunit;

// The stand-in's scene and frame loop are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MovingAICarTests
{
    public MovingAICarTests()
    {
        // xUnit builds a new instance for each test, so every test starts from an empty scene at
        // engine time 0.
        Engine.Clear();
    }

    [Fact]
    public void StartUp_PaintsTheBodyPlaysBothLoopsAndWaitsBeforeTheWheels()
    {
        GameObject route = Program.Route(new Vector3(0, 0, 200));
        MovingAICar[] cars = new MovingAICar[40];
        // Forty cars share the first car's pair of materials, so the first assert only needs each
        // texture to turn up on some body, not on a given one.
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Program.Car(route, new Vector3(10 * i, 0, 0), 0);
            cars[i].vehicleCenterOfMass = -0.4f;
            cars[i].CarBodyMaterial = cars[0].CarBodyMaterial;
        }
        MovingAICar car = cars[0];
        // Four frames with nothing moved; the wheels are expected to be still off with radius 0
        // then, and set up within three more frames.
        Program.Run(0.08f);

        foreach (Material material in car.CarBodyMaterial)
        {
            Assert.Contains(cars, c => c.CarBody.GetComponent<Renderer>().material.mainTexture == material.mainTexture);
        }
        // The body is expected to get a Material of its own carrying one of the textures, not one
        // of the array's Material objects.
        Assert.DoesNotContain(car.CarBody.GetComponent<Renderer>().material, car.CarBodyMaterial);
        Assert.Equal(-0.4f, car.GetComponent<Rigidbody>().centerOfMass.y);
        Assert.True(car.Thisaudio.isPlaying && car.Thisaudio.loop);
        Assert.Same(car.Vehiclesound, car.Thisaudio.clip);
        Assert.Equal(0.75f, car.Thisaudio.volume);
        Assert.True(car.Siresound.isPlaying && car.Siresound.loop);
        Assert.Same(car.Sirensoundclip, car.Siresound.clip);
        Assert.Equal(0.15f, car.Siresound.volume);
        Assert.Equal(0, car.FrontLeftWheel.radius);
        Assert.False(car.FrontLeftWheel.enabled);

        Program.Run(0.06f);
        Assert.Equal(0.75f, car.FrontLeftWheel.radius);
    }

    // WP2 is the first waypoint straight ahead of the car; WP1 lies behind it and WP0 off the ray.
    [Theory]
    [InlineData(false, -1, 2)]
    [InlineData(true, -1, 0)]
    [InlineData(false, 0, 0)]
    public void RoutePickUp_StartsAtTheWaypointTheCarFirstMeets(bool twoWay, int triggered, int start)
    {
        GameObject route = Program.Route(new Vector3(30, 0, 0), new Vector3(0, 0, 60), new Vector3(0, 0, 30));
        MovingAICar car = Program.Car(route, Vector3.zero, 0);
        car.Istwoway = twoWay;
        // Any value of 0 or more sends OnTriggerEnter for all three waypoints, WP0 first, before
        // the first frame, and the car is then expected to start at index 0 instead of at WP2.
        if (triggered >= 0)
        {
            foreach (Transform waypoint in route.transform)
            {
                car.gameObject.SendMessage("OnTriggerEnter", waypoint.GetComponent<Collider>());
            }
        }
        // Seven frames, none moving the car; the two-way case expects the route reversed, which
        // makes WP2 index 0.
        Program.Run(0.14f);

        Assert.Equal(twoWay ? new[] { "WP2", "WP1", "WP0" } : new[] { "WP0", "WP1", "WP2" }, Array.ConvertAll(car.waypoints, w => w.name));
        Assert.All(car.waypoints, w => Assert.False(w.GetComponent<MeshRenderer>().enabled));
        Assert.Equal(start, car.currentWaypoint);
        Assert.Equal(start, car.initWayPoint);
        Assert.Equal(0.75f, car.RearRightWheel.radius);
        Assert.Equal(14, car.RearRightWheel.gameObject.layer);
    }

    [Theory]
    [InlineData(20)]
    [InlineData(-20)]
    public void Driving_SteersAndDrivesTowardTheTargetWaypoint(float side)
    {
        // The target lies 40 ahead and 20 to the side, about 44.7 away; at 10000 torque Move gives
        // 20 units per second, so 25 frames cover 10 units, leaving the car nearer than 40 yet
        // still beyond the 15 at which a waypoint counts as reached.
        GameObject route = Program.Route(new Vector3(side, 0, 40), new Vector3(-side, 0, 40));
        MovingAICar car = Program.Car(route, Vector3.zero, 0);
        Program.Run(0.5f, car);

        // Move adds a positive steer angle to the heading, and a heading with positive sine points
        // toward +x, so both signs should match the side.
        Assert.Equal(Math.Sign(side), Math.Sign(car.FrontLeftWheel.steerAngle));
        Assert.Equal(car.FrontLeftWheel.steerAngle, car.FrontRightWheel.steerAngle);
        Assert.Equal(Math.Sign(side), Math.Sign(Math.Sin(car.transform.eulerAngles.y * Math.PI / 180)));
        Assert.All(new[] { car.FrontLeftWheel, car.FrontRightWheel, car.RearLeftWheel, car.RearRightWheel }, w => Assert.Equal(10000, w.motorTorque));
        Assert.Equal(2, car.GetComponent<Rigidbody>().drag, 3);
        Assert.True(Vector3.Distance(car.transform.position, new Vector3(side, 0, 40)) < 40);
        Assert.Equal(0, car.reachedWayPointCount);
    }

    // The car joins the square at WP1, 10 units ahead, which is within 15 and so reached at once.
    [Fact]
    public void Driving_AfterAFullLapCountsAgainFromTheJoiningWaypoint()
    {
        GameObject route = Program.Route(new Vector3(-20, 0, -20), new Vector3(-20, 0, 20), new Vector3(20, 0, 20), new Vector3(20, 0, -20));
        MovingAICar car = Program.Car(route, new Vector3(-30, 0, 20), 90);
        Program.Run(0.14f, car);
        Assert.Equal(1, car.currentWaypoint);
        Assert.Equal(1, car.reachedWayPointCount);

        int highest = 0;
        // Stops once the count has reached 3 and fallen back to 0, or after 1000 frames (20
        // seconds); the asserts then expect a peak of 3 for the four waypoints and WP1 as the
        // target again.
        for (int frame = 0; frame < 1000 && (highest < 3 || car.reachedWayPointCount != 0); frame++)
        {
            Program.Run(Program.FrameTime, car);
            highest = Math.Max(highest, car.reachedWayPointCount);
        }
        Assert.Equal(3, highest);
        Assert.Equal(0, car.reachedWayPointCount);
        Assert.Equal(1, car.currentWaypoint);
    }

    [Fact]
    public void Space_RestartsACarStoppedByAnObstacle()
    {
        MovingAICar car = Program.Car(Program.Route(new Vector3(0, 0, 200)), Vector3.zero, 0);
        Program.Run(0.2f, car);
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = Obstacle("Obstacle", 0, 3).transform });
        Program.Run(0.2f, car);
        Assert.False(car.Ismoving);

        Input.Press(KeyCode.Space);
        // Input.Press counts for the next frame only, so this single frame must be the one that
        // restarts the car.
        Program.Run(Program.FrameTime, car);
        Assert.True(car.Ismoving);
        Assert.True(car.FrontLeftWheel.enabled);
        Assert.Equal(0.75f, car.FrontLeftWheel.radius);
    }

    [Theory]
    [InlineData("Obstacle", true)]
    [InlineData("Untagged", false)]
    public void Obstacle_CollisionStopsTheCarAndTurnsItsWheelsOff(string tag, bool stops)
    {
        MovingAICar car = Program.Car(Program.Route(new Vector3(0, 0, 200)), Vector3.zero, 0);
        Program.Run(0.2f, car);
        // An untagged object is handed over the same way but is expected to leave the car driving.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = Obstacle(tag, 0, 3).transform });
        Vector3 stoppedAt = car.transform.position;
        Program.Run(0.2f, car);

        Assert.Equal(!stops, car.Ismoving);
        Assert.Equal(!stops, car.FrontLeftWheel.enabled);
        Assert.Equal(stops ? 0 : 0.75f, car.RearLeftWheel.radius);
        // Move returns early once the wheels are off, so a stopped car stays at exactly the same
        // position.
        Assert.Equal(stops, Vector3.Distance(stoppedAt, car.transform.position) == 0);
    }

    // Only the first ray that hits anything is judged: the side ray sees a car in each case.
    [Theory]
    [InlineData("AI", true, 30)]
    [InlineData("Player", true, 30)]
    [InlineData("Wall", false, 0)]
    public void Slowing_ACarOnTheFrontRayAddsDragOnEachCheck(string ahead, bool slow, float drag)
    {
        MovingAICar car = Program.Car(Program.Route(new Vector3(30, 0, 0)), Vector3.zero, 0);
        // A ray cast forward from this object meets the AI box at (-10, 0, 3) after 2.5 units; the
        // front ray starts inside the car's own box, which Entry skips, and meets the box at (0,
        // 0, 4) after 3.5 units.
        car.RaycastobjLeft = Obstacle("LeftRay", -10, 0);
        Obstacle("AI", -10, 3);
        Obstacle(ahead, 0, 4);
        // Isslowdown starts opposite to the expected result, so the assert shows that the checks
        // set it.
        car.Isslowdown = !slow;
        Program.Run(0.28f);

        Assert.Equal(slow, car.Isslowdown);
        Assert.Equal(drag, car.GetComponent<Rigidbody>().drag);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RedSignal_QueuesBehindARedCarUntilItClears(bool carLeaves)
    {
        GameObject route = Program.Route(new Vector3(30, 0, 0));
        MovingAICar car = Program.Car(route, Vector3.zero, 0);
        MovingAICar ahead = Program.Car(route, new Vector3(0, 0, 30), 0);
        // Disabled, the car ahead is never started or updated: it is only a box from z 28 to 32
        // carrying a red flag.
        ahead.enabled = false;
        ahead.IsRedSignal = true;
        Program.Run(0.02f);
        Assert.True(car.IsRedSignal);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);

        // Moving the car ahead out to z = 100 and clearing its flag are the two ways out of the
        // queue; thirteen more frames are given for either.
        if (carLeaves)
        {
            ahead.transform.position = new Vector3(0, 0, 100);
        }
        else
        {
            ahead.IsRedSignal = false;
        }
        Program.Run(0.26f);
        Assert.False(car.IsRedSignal);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Reset_PutsAFreshBodyBackAtTheStartWithTheFirstSpeed()
    {
        MovingAICar car = Program.Car(Program.Route(new Vector3(20, 0, 40)), new Vector3(5, 0, 0), 30);
        Rigidbody first = car.GetComponent<Rigidbody>();
        first.drag = 0.5f;
        Program.Run(1, car);
        car.Speedofvehicle = 45;
        car.Resetcar();
        // Resetcar comes after 50 frames of driving with the speed raised to 45; the asserts
        // expect a new Rigidbody that keeps the old drag and mass, the start position and heading,
        // no velocity and the speed back at 20.
        Program.Run(0.1f, car);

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
        Program.Run(0.2f, car);
        car.MoveAIenemyCar();
        // The boost begins at 0.2 s; it is expected to still hold 2.9 s later and to be over 3.1 s
        // later.
        Program.Run(2.9f, car);
        Assert.Equal(50, car.Speedofvehicle);
        Assert.Equal(1500, car.RearLeftWheel.mass);

        Program.Run(0.2f, car);
        Assert.Equal(20, car.Speedofvehicle);
        Assert.Equal(1000, car.RearLeftWheel.mass);
    }

    [Fact]
    public void Mute_PausesEngineAndSiren()
    {
        MovingAICar car = Program.Car(Program.Route(new Vector3(0, 0, 200)), Vector3.zero, 0);
        Program.Run(0.2f, car);
        car.Muteallsounds();

        Assert.False(car.Thisaudio.isPlaying);
        Assert.False(car.Siresound.isPlaying);
    }

    static GameObject Obstacle(string tag, float x, float z)
    {
        // A unit box, not a trigger, named after its tag and facing +z.
        GameObject obstacle = new GameObject(tag);
        obstacle.tag = tag;
        obstacle.transform.position = new Vector3(x, 0, z);
        obstacle.AddComponent<Collider>();
        return obstacle;
    }
}
