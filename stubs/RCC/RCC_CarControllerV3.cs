// Stand-in for the Realistic Car Controller package: drives the car from the CF2Input axes "Vertical" and "Horizontal".
using ControlFreak2;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float maxspeed = 10;
    public float steerAngle = 45;

    void FixedUpdate()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        if (!canControl || body.isKinematic) return;
        float v = CF2Input.GetAxis("Vertical"), h = CF2Input.GetAxis("Horizontal"), dt = Time.deltaTime;
        if (v != 0) transform.Rotate(0, h * steerAngle * dt * (v > 0 ? 1 : -1), 0);
        Vector3 velocity = transform.forward * v * maxspeed;
        transform.position += velocity * dt;
        body.velocity = velocity;
    }
}
