/*
 * Drives an AI car along a chain of waypoint objects with four wheel colliders, and handles engine
 * and siren audio. Start gives the body a random texture, lowers the center of mass, records the
 * starting state, starts both sounds, calls MoveNow after 0.1 seconds and starts CheckRedSignal
 * every 0.25 seconds. MoveNow, the Space key and MoveAIenemyCar build the waypoint array, find the
 * starting waypoint by name and enable the wheels. After that, each LateUpdate steers toward the
 * next waypoint and applies torque while the car is moving and grounded. CheckRedSignal adds drag
 * when a tagged car is close and copies a stop from an AI car ahead, while Resetcar rebuilds the
 * rigidbody and restores the recorded pose.
 */
using System.Collections;
using UnityEngine;

public class MovingAICar : MonoBehaviour
{
    //Wheels
    public WheelCollider FrontLeftWheel;                // Connect wheels collider
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;
    public Transform FrontwheelL;
    public Transform FrontwheelR;
    public Transform RearwheelL;
    public Transform RearwheelR;
    /// <summary>
    /// Start writes this value into the y of the rigidbody's center of mass and leaves x and z
    /// unchanged.
    /// </summary>
    public float vehicleCenterOfMass;                          // Useful to change center of mass smoothing turn
    /// <summary>
    /// inputSteer stays between -1 and 1, so at 12 the front wheels turn at most 12 degrees either
    /// way.
    /// </summary>
    public float steeringSharpness = 12f;                      // Change how sharp the steering is
    //WayPoints container and the object
    public GameObject waypointContainer;                                 // Drag waypoint container here
    public float delay;                             // Delay car before moving
    /// <summary>
    /// GetWaypointsAI rebuilds this array from the container's children, in reverse order when
    /// Istwoway is set.
    /// </summary>
    public GameObject[] waypoints;                                       // Contain all your waypoints and get iterates when reached each

    //current Waypoint
    public int currentWaypoint;                                      // Keep track what is the current waypoint
    //Input
    private float inputSteer;                                          // Controll vehicle direction
    private float inputTorque;
    private Rigidbody Myrigidbody;
    public bool Ismoving, Iscop, Istwoway, EndWay;
    private float Dragvalue;
    private Vector3 Initialpos;
    private Vector3 Initialrot;
    public GameObject CarBody;
    public Material[] CarBodyMaterial;
    private float Playerdistance;
    private float Initialspeed;
    private float Frontrot, Rearrot, Frontleftrot, Frontrightrot, Rearleftrot, Rearrightrot;
    public AudioClip Vehiclesound;
    public AudioClip Sirensoundclip;
    public AudioSource Thisaudio, Siresound;
    private bool Isstarted;
    /// <summary>
    /// Set when an AI car within 40 units ahead has this flag set, and the car then turns
    /// kinematic. It is cleared when that car no longer has the flag or when nothing lies within 50
    /// units ahead.
    /// </summary>
    public bool IsRedSignal;
    public GameObject Raycastobj, RaycastobjLeft, RaycastobjRight;
    public bool IsShowLogs;
    public Light[] Brakelights;
    Vector3 currentangles, Hittransformangles;
    /// <summary>
    /// Latch so only the first waypoint seen, by trigger or by raycast, becomes the starting
    /// waypoint name.
    /// </summary>
    private bool Isonlyonce;
    /// <summary>
    /// initWayPoint holds the starting index for restarting a lap, and reachedWayPointCount counts
    /// the waypoints passed since then.
    /// </summary>
    public int initWayPoint, reachedWayPointCount;
    private float Velocityofplayer;
    bool RightIndication, LeftIndication;

    public int Lengthofray = 80;
    private float Distanceofplayer;
    private float Forwardvalue = 8f;
    private float Initialmass;
    public float Speedofvehicle = 20, Maxspeed = 350;
    /// <summary>
    /// If no waypoint child carries this name, GetWaypointsAI leaves currentWaypoint and the
    /// counters unchanged.
    /// </summary>
    private string waypointname = string.Empty;

    public bool Isslowdown, Isgrounded;
    /// <summary>
    /// foreceapply scales this by the rigidbody mass for its forward push.
    /// </summary>
    private float Forwarddirforce = 4500;
    #region initial

    void Awake()
    {
    }
    void OnBecameInvisible()
    {
    }

    void OnBecameVisible()
    {
    }



    void Start()
    {
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to Length - 1.
        // Only the texture is copied onto the renderer's own material.
        if (CarBodyMaterial.Length > 0 && CarBody != null && CarBody.GetComponent<Renderer>())
        {
            Material BodyMaterial = CarBodyMaterial[UnityEngine.Random.Range(0, CarBodyMaterial.Length)];

            CarBody.GetComponent<Renderer>().material.mainTexture = BodyMaterial.mainTexture;
        }

        Myrigidbody = GetComponent<Rigidbody>();                        // Get rigidbody 
        Vector3 _centerOfMass = Myrigidbody.centerOfMass;        // Get center of mass from rigidbody
        _centerOfMass.y = vehicleCenterOfMass;                             // Set height of mass
        GetComponent<Rigidbody>().centerOfMass = _centerOfMass;          // Set center of mass
        Myrigidbody.interpolation = RigidbodyInterpolation.Interpolate;
        // Drag, mass, local pose and speed are stored here so Resetnow can restore them.
        Dragvalue = Myrigidbody.drag;

        Initialmass = Myrigidbody.mass;
        Initialpos = Myrigidbody.transform.localPosition;
        Initialrot = Myrigidbody.transform.localEulerAngles;
        Initialspeed = Speedofvehicle;
        Physics.IgnoreLayerCollision(13, 8, false);
        // Until MoveNow runs 0.1 seconds later, the wheel colliders are disabled with zero radius.
        Setwheelstatus(false);

        Frontleftrot = FrontwheelL.transform.eulerAngles.y;
        Frontrightrot = FrontwheelR.transform.eulerAngles.y;
        Rearleftrot = RearwheelL.transform.eulerAngles.y;
        Rearrightrot = RearwheelR.transform.eulerAngles.y;

        if (Thisaudio)
        {

            // With Doppler off and a 20 to 25 unit range, the engine loop fades out quickly with
            // distance.
            Thisaudio.dopplerLevel = 0;
            Thisaudio.volume = 0.75f;
            Thisaudio.maxDistance = 25;
            Thisaudio.minDistance = 20;
            Thisaudio.clip = Vehiclesound;
            Thisaudio.loop = true;
            Thisaudio.Play();
        }

        if (Siresound)
        {
            Siresound.dopplerLevel = 0;
            Siresound.volume = 0.15f;
            Siresound.maxDistance = 20;
            Siresound.minDistance = 15;
            Siresound.clip = Sirensoundclip;
            Siresound.loop = true;
            Siresound.Play();
        }
        // The first signal check runs at once, before the car starts moving.
        Invoke("MoveNow", 0.1f);
        InvokeRepeating("CheckRedSignal", 0.0f, 0.25f);
    }
    /// <summary>
    /// This freezes the car by making it kinematic, and MoveNow cancels any pending call.
    /// </summary>
    void CheckPlayer()
    {
        Myrigidbody.isKinematic = true;
    }

    /// <summary>
    /// Straight-line world distance between the two transforms' positions.
    /// </summary>
    float CheckDistance(Transform startposi, Transform Finishposi)
    {
        return Vector3.Distance(startposi.position, Finishposi.position);
    }
    /// <summary>
    /// Sets up the route and wheels before Ismoving lets LateUpdateMe drive.
    /// </summary>
    void MoveNow()
    {
        GetWaypointsAI();
        Ismoving = true;
        Setwheelstatus(true);
        CancelInvoke("CheckPlayer");
    }
    /// <summary>
    /// Pause rather than Stop, so a later UnPause resumes the clips where they were.
    /// </summary>
    public void Muteallsounds()
    {
        if (Thisaudio)
        {
            Thisaudio.Pause();
        }
        if (Siresound)
        {
            Siresound.Pause();
        }

    }
    void LateUpdate()
    {
        // Without a container no route can be built, so driving and the debug rays are both
        // skipped.
        if (waypointContainer == null) return;
        // Space rebuilds the route and restarts the car from wherever it stands.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            GetWaypointsAI();
            Ismoving = true;
            Setwheelstatus(true);

        }

        LateUpdateMe();
    }
    /// <summary>
    /// Driving halts while timeScale is below 1, for example when paused at 0. Steering is set
    /// after NavigateTowardsWaypoint so it uses the inputSteer just computed.
    /// </summary>
    public void LateUpdateMe()
    {
        //if the game is running properly

        if ((Ismoving) && (Isgrounded) && Myrigidbody && Time.timeScale >= 1)
        {
            NavigateTowardsWaypoint();                              // Control vehicle

            FrontLeftWheel.steerAngle = steeringSharpness * inputSteer;
            FrontRightWheel.steerAngle = steeringSharpness * inputSteer;

            if (!Ismoving)
            {
                MoveAIenemyCar();

            }
        }
        // The rays show only in the editor view; they draw whether or not the car is moving.
        Debug.DrawRay(Raycastobj.transform.position, Raycastobj.transform.forward * 15, Color.red);
        Debug.DrawRay(RaycastobjLeft.transform.position, RaycastobjLeft.transform.forward * 5, Color.red);
        Debug.DrawRay(RaycastobjRight.transform.position, RaycastobjRight.transform.forward * 5, Color.red);


    }

    void checkPlayerDistance()
    {
    }
    #endregion

    RaycastHit hit;
    /// <summary>
    /// The center, left and right probes are tried in that order, and only the first one that hits
    /// anything is judged. If the center ray hits an untagged wall, Isslowdown is cleared and the
    /// side rays are not cast at all.
    /// </summary>
    void CheckRedSignal()
    {
        if (Physics.Raycast(Raycastobj.transform.position, Raycastobj.transform.forward, out hit, 5))
        {
            if (hit.transform.CompareTag("AI") || hit.transform.CompareTag("Player"))
            {
                if (!Isslowdown)
                {
                    Isslowdown = true;
                }
                // Drag grows by 15 on each 0.25 second tick while a car stays within 5 units.
                // NavigateTowardsWaypoint resets drag only once Isslowdown is false again.
                Myrigidbody.drag += 15;
            }
            else
            {
                Isslowdown = false;
            }
        }
        else   if (Physics.Raycast(RaycastobjLeft.transform.position, RaycastobjLeft.transform.forward, out hit, 5))
        {
            if (hit.transform.CompareTag("AI") || hit.transform.CompareTag("Player"))
            {
                if (!Isslowdown)
                {
                    Isslowdown = true;
                }
                Myrigidbody.drag += 15;
            }
            else
            {
                Isslowdown = false;
            }
        }
        else    if (Physics.Raycast(RaycastobjRight.transform.position, RaycastobjRight.transform.forward, out hit, 5))
        {
            if (hit.transform.CompareTag("AI") || hit.transform.CompareTag("Player"))
            {
                if (!Isslowdown)
                {
                    Isslowdown = true;
                }
                Myrigidbody.drag += 15;
            }
            else
            {
                Isslowdown = false;
            }
        }
        else
        {
            Isslowdown = false;
        }
        // A miss within 50 units means the road ahead is clear, so any copied stop is lifted.
        if (Physics.Raycast(Raycastobj.transform.position, Raycastobj.transform.forward, out hit, 50))
        {
            currentangles = transform.eulerAngles;
            Hittransformangles = hit.transform.eulerAngles;
        }
        else
        {
            if (IsRedSignal)
            {
                IsRedSignal = false;
                Myrigidbody.isKinematic = false;
            }
        }
        // Copying the flag from the car ahead builds a queue: if car A is stopped, car B behind it
        // stops, and then car C behind B stops too.
        if (Physics.Raycast(Raycastobj.transform.position, Raycastobj.transform.forward, out hit, 40))
        {

            if (hit.transform.CompareTag("AI"))
            {
                if (hit.transform.GetComponent<MovingAICar>())
                {
                    if (hit.transform.GetComponent<MovingAICar>().IsRedSignal)
                    {
                        IsRedSignal = true;
                        Myrigidbody.isKinematic = true;
                        Debug.Log(" hitting ai");
                    }
                }

                if ((hit.transform.GetComponent<MovingAICar>()) && !hit.transform.GetComponent<MovingAICar>().IsRedSignal)
                {
                    IsRedSignal = false;
                    Myrigidbody.isKinematic = false;
                }
            }
        }


    }

    #region other

    /// <summary>
    /// Restarts the car on its route with a short boost. The horn repeats every 6 to 9 seconds,
    /// because Random.Range with ints excludes 10.
    /// </summary>
    public void MoveAIenemyCar()
    {
        Myrigidbody.Sleep();
        Setwheelstatus(true);
        Ismoving = true;
        GetWaypointsAI();
        // Speed goes up by 30 here and back down by 30 in Makenormalspeed three seconds later. For
        // example, 20 becomes 50, then 20 again.
        Speedofvehicle += 30;
        // Makenormalspeed raises the cap to 600 once the boost ends.
        Maxspeed = 450;
        Invoke("Makenormalspeed", 3);
        Invoke("StopAllIndicators", 0.5f);
        CancelInvoke("ChangeTrack");
        Checksound(0, true);
        InvokeRepeating("Harnnow", 0, Random.Range(6, 10));

        Thisaudio.volume = 0.75f;
        // Setmass changes the wheel colliders' mass, not the rigidbody's, and Makenormalspeed sets
        // it back to 1000.
        Setmass(1500);
        Isstarted = true;

    }
    void Downforce()
    {
    }

    void Makenormalspeed()
    {
        CancelInvoke("Downforce");
        Maxspeed = 600;
        Speedofvehicle -= 30;

        Setmass(1000);
        Isstarted = false;
    }

    /// <summary>
    /// Only the first waypoint trigger the car enters names the starting waypoint; later ones are
    /// ignored.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Waypoint")
        {
            if (!Isonlyonce)
            {
                Isonlyonce = true;
                waypointname = col.gameObject.transform.name;
            }
        }
    }
    /// <summary>
    /// Children A, B and C give [A, B, C] one-way and [C, B, A] two-way. Each waypoint's mesh is
    /// hidden so only its transform matters.
    /// </summary>
    public void GetWaypointsAI()
    {
        int trackIndex = 0;
        if (!Istwoway)
        {
            waypoints = new GameObject[waypointContainer.transform.childCount];

            foreach (Transform eachWaypoint in waypointContainer.transform)
            {
                waypoints[trackIndex] = eachWaypoint.gameObject;//Fill waypoints in right order
                if (waypoints[trackIndex].GetComponent<MeshRenderer>())
                {
                    waypoints[trackIndex].GetComponent<MeshRenderer>().enabled = false;
                }
                trackIndex++;
            }
        }
        else
        {
            waypoints = new GameObject[waypointContainer.transform.childCount];
            trackIndex = waypoints.Length - 1;
            foreach (Transform eachWaypoint in waypointContainer.transform)
            {
                waypoints[trackIndex] = eachWaypoint.gameObject;//Fill waypoints in right order
                if (waypoints[trackIndex].GetComponent<MeshRenderer>())
                {
                    waypoints[trackIndex].GetComponent<MeshRenderer>().enabled = false;
                }

                trackIndex--;
            }
        }
        // A waypoint up to 100 units straight ahead becomes the start, unless a trigger already
        // set the latch.
        if (Physics.Raycast(Raycastobj.transform.position, Raycastobj.transform.forward, out hit, 100))
        {
            if (hit.transform.CompareTag("Waypoint") && !Isonlyonce)
            {
                waypointname = hit.transform.name;
                Isonlyonce = true;
            }
        }

        // The first array entry whose name matches becomes both the current and the restart index.
        for (int i = 0; i < waypoints.Length; i++)
        {

            if (waypoints[i].name == waypointname)
            {
                currentWaypoint = i;
                initWayPoint = i;
                reachedWayPointCount = 0;
                return;
            }
        }
    }


    void ShowRightIndication()
    {
    }
    void ShowLifetIndication()
    {
    }
    public void ShowLightIndication()
    {
        StopAllIndicators();
    }
    public void StopAllIndicators()
    {
    }
    void ChangeTrack()
    {
    }
    /// <summary>
    /// Stopping also collapses the wheels, so the car stays put until something restarts it.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.transform.tag == "Obstacle")
        {
            Ismoving = false;
            Setwheelstatus(false);
        }
    }
    void Slowdownfalse()
    {
        Isslowdown = false;
    }
    /// <summary>
    /// While Isslowdown is set, NavigateTowardsWaypoint does not overwrite this drag of 10, so the
    /// brake holds for 1.5 seconds.
    /// </summary>
    IEnumerator Slowdownvehicle()
    {
        Isslowdown = true;
        Myrigidbody.drag = 10;
        yield return new WaitForSeconds(1.5f);
        Isslowdown = false;
    }
    void NavigateTowardsWaypoint()
    {

        // Below 30 units per second, drag follows speed, for example 20 gives drag 2. Each wheel
        // then gets 500 times Speedofvehicle, so 20 gives 10000. At or above 30, drag rises by one
        // each frame until the car slows.
        if (Myrigidbody.velocity.magnitude < 30)
        {
            if (!Isslowdown)
            {
                Myrigidbody.drag = Myrigidbody.velocity.magnitude / 10;

            }

            FrontLeftWheel.motorTorque = 500 * Speedofvehicle;
            FrontRightWheel.motorTorque = 500 * Speedofvehicle;
            RearLeftWheel.motorTorque = 500 * Speedofvehicle;
            RearRightWheel.motorTorque = 500 * Speedofvehicle;
        }
        else
        {
            Myrigidbody.drag++;
        }

        // Go to a particular waypoint if currentWaypoint reached a waypoint
        int act = (currentWaypoint + reachedWayPointCount) % waypoints.Length;
        Transform waypoint = waypoints[act].transform;

        // Controll cars turn ratio
        Vector3 relativeVector = transform.InverseTransformPoint
            (new Vector3(waypoint.position.x, transform.position.y, waypoint.position.z));

        // This ratio is the sine of the angle to the target. A point 10 units right and 10 ahead
        // gives about 0.707, which is roughly 8.5 degrees at a sharpness of 12.
        inputSteer = relativeVector.x / relativeVector.magnitude;

        // Coming within 15 units counts as reaching the waypoint. After a full lap of passes, the
        // count restarts from initWayPoint.
        if (relativeVector.magnitude < 15f)
        {
            reachedWayPointCount++;
            if (IsShowLogs)
            {
                Debug.Log("R " + reachedWayPointCount + " C " + currentWaypoint + " L " + waypoints.Length);
            }
            if (reachedWayPointCount == waypoints.Length)
            {
                currentWaypoint = initWayPoint;
                reachedWayPointCount = 0;
            }

        }

    }

    //Reset to fix when something goes wrong and you need to start again :)
    public void Resetcar()
    {
        // Destroy takes effect only at the end of the frame, so Resetnow waits 0.05 seconds before
        // adding a new rigidbody.
        Setwheelstatus(false);
        if (GetComponent<Rigidbody>())
        {
            Destroy(GetComponent<Rigidbody>());
        }
        Invoke("Resetnow", 0.05f);
    }
    /// <summary>
    /// The new rigidbody is given the drag and mass recorded in Start. With Ismoving false and the
    /// wheels collapsed, the car waits for MoveNow, Space or MoveAIenemyCar.
    /// </summary>
    void Resetnow()
    {
        if (!GetComponent<Rigidbody>())
        {
            gameObject.AddComponent<Rigidbody>();
        }
        Myrigidbody = GetComponent<Rigidbody>();
        Myrigidbody.velocity = Vector3.zero;
        Myrigidbody.angularVelocity = Vector3.zero;
        Ismoving = false;
        Myrigidbody.transform.localPosition = Initialpos;
        Myrigidbody.transform.localEulerAngles = Initialrot;
        Myrigidbody.drag = Dragvalue;
        Myrigidbody.mass = Initialmass;
        // The speed resets to the one recorded in Start.
        Speedofvehicle = Initialspeed;
        Setwheelstatus(false);
        if (CarBodyMaterial.Length > 0 && CarBody != null && CarBody.GetComponent<Renderer>())
        {
            Material BodyMaterial = CarBodyMaterial[UnityEngine.Random.Range(0, CarBodyMaterial.Length)];

            CarBody.GetComponent<Renderer>().material.mainTexture = BodyMaterial.mainTexture;

        }
    }

    public void Applyforce(float Direction, float Dir)
    {
    }

    void Forwardforce()
    {
    }
    /// <summary>
    /// Runs a timed sequence: speed is cut to a unit vector, then an upward push, then a forward
    /// push of mass times Forwarddirforce. After that comes a sideways push whose sign follows
    /// Dirnew, and finally the car is halted. Each AddForce acts over a single physics step.
    /// </summary>
    IEnumerator foreceapply(float Direction, float Dirnew)
    {
        Myrigidbody.velocity = Myrigidbody.velocity.normalized;
        Myrigidbody.AddForce(Myrigidbody.mass * 100 * (transform.up));


        yield return new WaitForSeconds(0.01f);
        Myrigidbody.AddForce(Myrigidbody.mass * Forwarddirforce * (transform.forward));
        yield return new WaitForSeconds(0.1f);
        if (Dirnew > 0)
        {
            Myrigidbody.AddForce(Myrigidbody.mass * 1100 * (transform.right));
        }
        else
        {
            Myrigidbody.AddForce(Myrigidbody.mass * -1100 * (transform.right));
        }
        yield return new WaitForSeconds(0.25f);
        Myrigidbody.velocity = Myrigidbody.velocity.normalized;
        yield return new WaitForSeconds(0.25f);

        Myrigidbody.velocity = Vector3.zero;



    }
    /// <summary>
    /// A negative Direction pushes the car to its left.
    /// </summary>
    IEnumerator Sideforce(float Direction)
    {
        yield return new WaitForSeconds(0.01f);
        Myrigidbody.AddForce(Myrigidbody.mass * Direction * (transform.right));
    }
    Vector3 pos;
    /// <summary>
    /// Stores in pos the car's position raised by one unit.
    /// </summary>
    void Checkobstacles()
    {


        pos = transform.position;
        pos.y += 1;
    }
    void Safetrack()
    {
    }
    /// <summary>
    /// This needs a rigidbody and sets Isgrounded to true even when disabling the wheels, so the
    /// driving gate depends on a rigidbody being present. A radius of 0.75 lets the wheels touch
    /// the ground, and 0 removes their contact.
    /// </summary>
    public void Setwheelstatus(bool Enablestatus)
    {
        if (GetComponent<Rigidbody>())
        {
            Isgrounded = true;
            FrontLeftWheel.GetComponent<WheelCollider>().enabled = Enablestatus;
            FrontRightWheel.GetComponent<WheelCollider>().enabled = Enablestatus;
            RearLeftWheel.GetComponent<WheelCollider>().enabled = Enablestatus;
            RearRightWheel.GetComponent<WheelCollider>().enabled = Enablestatus;
            float rad;
            if (Enablestatus == true)
            {
                rad = 0.75f;
            }
            else
            {
                rad = 0;
            }
            FrontLeftWheel.GetComponent<WheelCollider>().radius = rad;
            FrontRightWheel.GetComponent<WheelCollider>().radius = rad;
            RearLeftWheel.GetComponent<WheelCollider>().radius = rad;
            RearRightWheel.GetComponent<WheelCollider>().radius = rad;

            FrontLeftWheel.gameObject.layer = 14;
            FrontRightWheel.gameObject.layer = 14;
            RearLeftWheel.gameObject.layer = 14;
            RearRightWheel.gameObject.layer = 14;
            // Wheels move to layer 14 and stop colliding with layer 8.
            Physics.IgnoreLayerCollision(8, 14, true);

        }
    }
    /// <summary>
    /// Sets only the wheel colliders' mass, which affects suspension and grip but not the body's
    /// mass.
    /// </summary>
    void Setmass(int Massvalue)
    {
        if (GetComponent<Rigidbody>())
        {
            FrontLeftWheel.GetComponent<WheelCollider>().mass = Massvalue;
            FrontRightWheel.GetComponent<WheelCollider>().mass = Massvalue;
            RearLeftWheel.GetComponent<WheelCollider>().mass = Massvalue;
            RearRightWheel.GetComponent<WheelCollider>().mass = Massvalue;

        }
    }

    #endregion
    #region Sounds
    void Checksound(int Clipnumber, bool Looptype)
    {
    }
    public void Checkpassobjsounds(int Clipnumber)
    {
    }
    /// <summary>
    /// The horn uses clip number 3.
    /// </summary>
    void Harnnow()
    {
        Checkpassobjsounds(3);
    }
    #endregion
}
