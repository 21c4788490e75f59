/*
 * Draws a cyan line with a small sphere at each end between from and to when the object is
 * selected and both are set.
 */
using UnityEngine;

public class Mov_Objeto : MonoBehaviour
{
    public Transform from, to;
    void OnDrawGizmosSelected()
    {
        if(from != null && to != null)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawLine(from.position, to.position);
            Gizmos.DrawSphere(from.position, 0.15f);
            Gizmos.DrawSphere(to.position, 0.15f);
        }
    }
}
