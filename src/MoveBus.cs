/*
 * Drives the player bus from touch and keyboard input: rear wheels get motor and brake torque,
 * front wheels steer. Static fields share state: currentSpeed feeds SpeedoMeter, while brake and
 * deaccelerate pick the rear brake torque. Update also fails the level once the front wheels stay
 * off the ground too long.
 */
using UnityEngine;

public class MoveBus : MonoBehaviour {
    // Wheel Collider Object
    public WheelCollider FL_Wheel;
    public WheelCollider FR_Wheel;
    public WheelCollider RL_Wheel;
    public WheelCollider RR_Wheel;

    // Wheel Transforms Object
    public Transform FL_WheelTransform;
    public Transform FR_WheelTransform;
    public Transform RL_WheelTransform;
    public Transform RR_WheelTransform;

    //current wheel speed
    public static float currentSpeed = 0;

    //Touch Controls
    public float EngineTorque;
    public float MotorTorque; //For Forward or Reverse
    public float WheelTorque; // For Turning

    public int HandelingCapacity;

    public float MaxForwardSpeed;
    public float MaxReverseSpeed;

    public static bool deaccelerate;
    public static bool brake;
    public static bool is_wrongLane;


    public GameObject SteeringWheel1;
    public Transform Bus_body;

    private void Start()
    {
        is_wrongLane = false;
        deaccelerate = false;
        brake = false;

        //set center of mass
        if (BusSelectionManager.selected_bus >= 5 && BusSelectionManager.selected_bus <= 8) // for long bus
        {
            rigidbody.centerOfMass = new Vector3(0, -2, 0);
        }
        else
            rigidbody.centerOfMass = new Vector3(0, -1, 0);

        // Overwrites any Inspector value with the second child, so it depends on child order.
        Bus_body = transform.GetChild(1);

        if (transform.rotation.y > 100)
        {
            rayVector = Vector3.right;
        }
        else
        {
            rayVector = Vector3.left;
        }
    }

    //get the current speed of the Vehicle
    void getSpeed()
    {
        // Circumference times rpm gives metres per minute; times 60 and divided by 1000 gives
        // km/h. E.g. radius 0.5, rpm 100: 314.16 m/min, 18.85 km/h, rounded to 19. Reverse rpm
        // gives a negative value.
        currentSpeed = 2 * Mathf.PI * RL_Wheel.radius * RL_Wheel.rpm * 60 / 1000;
        currentSpeed = Mathf.Round(currentSpeed);
    }

    void Deaccelerate()
    {
        RL_Wheel.brakeTorque = 20.0f;
        RR_Wheel.brakeTorque = 20.0f;
    }

    //------
    int offGroundTimer;
    Vector3 rayVector = Vector3.zero;

    void Update()
    {
        WheelHit hit; //for bus flipping
        // Counts consecutive frames with either front wheel off the ground; both touching resets
        // it, and more than 100 frames sets isLevelFailed.
        if ((FL_Wheel.GetGroundHit(out hit)) && (FR_Wheel.GetGroundHit(out hit)))
        {
            offGroundTimer = 0;
        }
        else
        {
            offGroundTimer++;

            if (offGroundTimer > 100)
            {
                GameControlManager.isLevelFailed = true;

            }
        }

        SteeringWheel1.transform.localRotation = Quaternion.Euler(new Vector3(0, SteeringControl.x, 0));

        getSpeed(); //get current speed of Vehicle
        SpeedoMeter.speed = Mathf.Abs(currentSpeed) * 5;

        // For Touch Controls
        RL_Wheel.motorTorque = EngineTorque * MotorTorque;
        RR_Wheel.motorTorque = EngineTorque * MotorTorque;

        //Steering of Wheels
        FL_Wheel.steerAngle = HandelingCapacity * WheelTorque;
        FR_Wheel.steerAngle = HandelingCapacity * WheelTorque;

        //Rotating the wheels transform
        FL_WheelTransform.Rotate(FL_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        FR_WheelTransform.Rotate(FR_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        RL_WheelTransform.Rotate(RL_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        RR_WheelTransform.Rotate(RR_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);

        // For BreakTorque
        if (brake)
        {
            RL_Wheel.brakeTorque = 50.0f;
            RR_Wheel.brakeTorque = 50.0f;
        }
        else if (!brake)
        {
            RL_Wheel.brakeTorque = 00.0f;
            RR_Wheel.brakeTorque = 00.0f;
        }

        // Brake torque 50 wins; only when not braking does deaccelerate apply 20.
        if (!brake)
        {
            if (deaccelerate == true)
            {
                Deaccelerate();
            }
            else
            {
                RL_Wheel.brakeTorque = 00.0f;
                RR_Wheel.brakeTorque = 00.0f;
            }
        }

        // Torque is cut to zero once speed reaches MaxForwardSpeed or falls to MaxReverseSpeed,
        // the lower bound.
        if (currentSpeed < MaxForwardSpeed && currentSpeed > MaxReverseSpeed)
        { // We are using Touch Controls here..
            MotorTorque = TouchControl.moveCar;
        }
        else
        {
            MotorTorque = 0.0f;
        }
        WheelTorque = SteeringControl.x; //Turns the Wheels

        //----
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            deaccelerate = false;
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            deaccelerate = true;
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            deaccelerate = false;
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            deaccelerate = true;
        }

        if (currentSpeed < MaxForwardSpeed && currentSpeed > MaxReverseSpeed)
        { // We are using Touch Controls here..
            MotorTorque = TouchControl.moveCar;
        }
        else
        {
            MotorTorque = 0.0f;
        }

        // Space sets the brake torque directly, so it takes effect before the next frame's check.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            brake = true;
            RL_Wheel.brakeTorque = 50.0f;
            RR_Wheel.brakeTorque = 50.0f;
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            brake = false;
            RL_Wheel.brakeTorque = 00.0f;
            RR_Wheel.brakeTorque = 00.0f;
        }
    }
}
