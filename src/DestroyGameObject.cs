using UnityEngine;

public class DestroyGameObject : MonoBehaviour
{
    public float time;

    // Use this for initialization
    void Start()
    {
        // Countdown starts here, in seconds; later changes to time are ignored.
        Destroy(gameObject, time);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
