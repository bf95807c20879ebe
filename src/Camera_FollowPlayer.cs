/*
 * Keeps the camera behind and above its target each late frame while easing its yaw toward the
 * target's heading, then aims it: eased and held level when TrackPool's RealLevel is 0, a direct
 * look otherwise.
 */
using UnityEngine;
public class Camera_FollowPlayer : MonoBehaviour
{
    public static Camera_FollowPlayer instance;

    public Transform target;
    Transform _transform;
    public Transform bossPosition;

    public float distance = 20.0f;
    public float height = 1.0f;
    public float smooth = 0.15f;

    float _velocity = 0.0f;
    float _yawVelocity = 0.0f;
    public float yVelocity;

    void Awake()
    {
        instance = this;
        _transform = transform;
    }

    void LateUpdate()
    {
        

        float yAngle = Mathf.SmoothDampAngle(_transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
        Vector3 position = target.position;

        // The offset (0, height, -distance) is rotated by the eased yaw; with the defaults and a
        // yaw of 0, the camera sits 1 unit up and 20 behind the target.
        position += Quaternion.Euler(0, yAngle, 0) * new Vector3(0, height, -distance);
        _transform.position = position;

        if (TrackPool.instance.RealLevel == 0)
        {
            // The target is flattened to the camera's height, so pitch eases toward level while
            // yaw turns to face the target.
            Vector3 lookvec = Quaternion.LookRotation(new Vector3(target.position.x, _transform.position.y,
                target.position.z) - _transform.position).eulerAngles;

            Vector3 currentRot = _transform.rotation.eulerAngles;

            _transform.rotation = Quaternion.Euler(Mathf.SmoothDampAngle(currentRot.x, lookvec.x, ref _velocity, .1f,100), Mathf.SmoothDampAngle(currentRot.y, lookvec.y, ref _yawVelocity, .01f,1000), currentRot.z);

        }
        else
        {
            _transform.LookAt(target);

        }
    }
}
