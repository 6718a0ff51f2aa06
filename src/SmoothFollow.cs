using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;

    /// <summary>
    /// Runs in LateUpdate so it follows where the target has already moved this frame.
    /// </summary>
    void LateUpdate()
    {
       
        // With no target, the camera stays where it is.
        if (!target) return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Horizontal offset comes from the damped yaw; height is overwritten next.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);


        // Always look at the target
        transform.LookAt(target);
    }
}
