using UnityEngine;

public class StaggerSpeed : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // NimusStaggerBack plays at quarter speed. The clip name must exist on this Animation.
        GetComponent<Animation>()["NimusStaggerBack"].speed = 0.25f;
    }
}
