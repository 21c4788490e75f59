/*
 * Moves this object back and forth between its start position and the target's start position,
 * reusing the target transform as the current destination.
 */
using UnityEngine;

public class Plataforma_Movil : MonoBehaviour
{
    public Transform target;
    public float speed;
    Vector3 start, end;
    // Start is called before the first frame update

    void Start()
    {
        if(target != null)
        {
            // Unparenting keeps a child target from moving with the platform, so end stays a fixed
            // world point.
            target.parent = null;
            start = transform.position;
            end = target.position;

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        if(target != null)
        {
            float fixedSpeed = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, fixedSpeed);
        }
        if(target != null && transform.position == target.position)
        {
            // Swapping the target's position at each arrival reverses the direction.
            target.position = (target.position == start) ? end : start;
        }
    }
}
