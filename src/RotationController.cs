using UnityEngine;

public class RotationController : MonoBehaviour
{

    public float speedX = 20.0f; // X축 회전 속도
    public float speedY = 40.0f; // Y축 회전 속도
    public float speedZ = 80.0f; // Z축 회전 속도

    private Transform tr;

    void Awake()
    {
        this.tr = GetComponent<Transform>();
    }

    void Update()
    {
        // Speeds are degrees per second, scaled by deltaTime so the rotation does not depend on
        // frame rate.
        this.tr.Rotate(this.speedX * Time.deltaTime, this.speedY * Time.deltaTime, this.speedZ * Time.deltaTime);
    }

}
