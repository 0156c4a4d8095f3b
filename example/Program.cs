// Does the host's part: what Unity does in the game. It builds a scene in code on the UnityEngine
// stand-in (stubs/UnityEngine), runs the frame loop, and after each frame moves the car as Unity's
// physics would. The tests build their scenes with the same methods.
using System;
using UnityEngine;

public static class Program
{
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        GameObject route = Route(new Vector3(-20, 0, -20), new Vector3(-20, 0, 20), new Vector3(20, 0, 20), new Vector3(20, 0, -20));
        MovingAICar car = Car(route, new Vector3(-20, 0, -30), 0);
        car.IsShowLogs = true;
        Run(60, car);
        Vector3 position = car.transform.position;
        Console.WriteLine("position (" + position.x.ToString("F1") + ", " + position.z.ToString("F1") + ") currentWaypoint " + car.currentWaypoint + " reachedWayPointCount " + car.reachedWayPointCount);
    }

    // Runs frames for that many seconds, moving each car after each frame.
    public static void Run(float seconds, params MovingAICar[] cars)
    {
        for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
        {
            Engine.Tick(FrameTime);
            foreach (MovingAICar car in cars)
            {
                Move(car, FrameTime);
            }
        }
    }

    // A route container at the origin with waypoints WP0, WP1, ... at the given points.
    public static GameObject Route(params Vector3[] points)
    {
        GameObject route = new GameObject("Route");
        for (int i = 0; i < points.Length; i++)
        {
            GameObject waypoint = new GameObject("WP" + i);
            waypoint.tag = "Waypoint";
            waypoint.transform.position = points[i];
            waypoint.AddComponent<Collider>().isTrigger = true;
            waypoint.AddComponent<MeshRenderer>();
            waypoint.transform.SetParent(route.transform);
        }
        return route;
    }

    // A car tagged AI, not started yet: the first Engine.Tick starts it.
    public static MovingAICar Car(GameObject route, Vector3 position, float heading)
    {
        GameObject body = new GameObject("Car");
        body.tag = "AI";
        body.transform.position = position;
        body.transform.eulerAngles = new Vector3(0, heading, 0);
        body.AddComponent<Rigidbody>().mass = 1000;
        body.AddComponent<Collider>().size = new Vector3(2, 1.5f, 4);
        MovingAICar car = body.AddComponent<MovingAICar>();
        car.waypointContainer = route;
        car.FrontLeftWheel = Wheel("FrontLeft");
        car.FrontRightWheel = Wheel("FrontRight");
        car.RearLeftWheel = Wheel("RearLeft");
        car.RearRightWheel = Wheel("RearRight");
        car.FrontwheelL = car.FrontLeftWheel.transform;
        car.FrontwheelR = car.FrontRightWheel.transform;
        car.RearwheelL = car.RearLeftWheel.transform;
        car.RearwheelR = car.RearRightWheel.transform;
        // Children don't follow their parent in the stand-in, so the car itself casts all three rays.
        car.Raycastobj = car.RaycastobjLeft = car.RaycastobjRight = body;
        car.CarBody = new GameObject("CarBody");
        car.CarBody.AddComponent<MeshRenderer>();
        car.CarBodyMaterial = new[] { new Material { mainTexture = new Texture() }, new Material { mainTexture = new Texture() } };
        car.Vehiclesound = new AudioClip();
        car.Sirensoundclip = new AudioClip();
        car.Thisaudio = body.AddComponent<AudioSource>();
        car.Siresound = body.AddComponent<AudioSource>();
        return car;
    }

    static WheelCollider Wheel(string name)
    {
        return new GameObject(name).AddComponent<WheelCollider>();
    }

    // What Unity's physics would do: while the wheels are on and driven and the body isn't held, the
    // car turns by its front wheels' steer angle and moves forward at the speed its torque gives
    // (the script drives with 500 torque per unit of speed).
    public static void Move(MovingAICar car, float deltaTime)
    {
        Rigidbody body = car.GetComponent<Rigidbody>();
        WheelCollider wheel = car.FrontLeftWheel;
        if (!body || body.isKinematic || !wheel.enabled || wheel.motorTorque <= 0)
        {
            return;
        }
        float speed = wheel.motorTorque / 500;
        Transform transform = car.transform;
        // A wheelbase of 2.5: the car turns on a circle of radius 2.5 / tan(steerAngle).
        double turn = speed / 2.5 * Math.Tan(wheel.steerAngle * Math.PI / 180) * deltaTime;
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + (float)(turn * 180 / Math.PI), 0);
        body.velocity = speed * transform.forward;
        transform.position = transform.position + deltaTime * body.velocity;
    }
}
