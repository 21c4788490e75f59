/*
 * Sets the parent movimiento's tierra flag from collisions with objects tagged suelito or
 * Plataforma. On a Plataforma it also parents the movimiento object to the platform so it is
 * carried along, and unparents it on exit.
 */
using UnityEngine;

public class TocandoSuelo : MonoBehaviour
{
    private movimiento dorok;
    private Rigidbody2D rb2d;
    // Start is called before the first frame update
    void Start()
    {
        dorok = GetComponentInParent<movimiento>();
        rb2d = GetComponentInParent<Rigidbody2D>();
    }

    private void OnCollisionEnter2D (Collision2D collision)
    {
        if(collision.gameObject.tag == "Plataforma")
        {
            // Landing on a platform clears the parent body's velocity.
            rb2d.velocity = new Vector3(0,0,0);
            dorok.transform.parent = collision.transform;
            dorok.tierra = true;
        }
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "suelito")
        {
            dorok.tierra = true; 
        }
        if (collision.gameObject.tag == "Plataforma")
        {
            dorok.transform.parent = collision.transform;
            dorok.tierra = true;
        }
    }
    private void OnCollisionExit2D (Collision2D collision)
    {
        if (collision.gameObject.tag == "suelito")
        {
            // Leaving either surface clears tierra even while another is still touched; the Stay
            // callback sets it again on the next physics step.
            dorok.tierra = false;
        }
        if (collision.gameObject.tag == "Plataforma")
        {
            dorok.transform.parent = null;
            dorok.tierra = false;
        }
    }
}
