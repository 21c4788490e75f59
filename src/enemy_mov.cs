/*
 * Patrols horizontally with a capped force and reverses when stalled. A Player landing from above
 * destroys it, and any other touch reports damage.
 */
using UnityEngine;

public class enemy_mov : MonoBehaviour
{
    private Rigidbody2D rbd2;
    public float maxSpeed = 1.0f;
    public float speed = 1f;
    // Start is called before the first frame update
    void Start()
    {
        rbd2 = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        rbd2.AddForce(Vector2.right * speed);

        float limitarvelocidad = Mathf.Clamp(rbd2.velocity.x, -maxSpeed, maxSpeed);

        rbd2.velocity = new Vector2(limitarvelocidad, rbd2.velocity.y);

        // AddForce applies only in the physics step, so this velocity is still the last step's.
        // From rest, the first call flips speed, so speed 1 starts the enemy moving left at -1.
        if (rbd2.velocity.x > -0.01f && rbd2.velocity.x < 0.01f)
        {
            speed = -speed;
            rbd2.velocity = new Vector2(speed, rbd2.velocity.y);
        }
        if (speed < 0)
        {
            transform.localScale = new Vector3(1f, 1, 1);
        }
        if(speed > 0)
        {
            transform.localScale = new Vector3(-1f, 1, 1);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            float salto = 0.5f;
            // With salto 0.5 and the enemy at y 2, a player at y 2.6 counts as a stomp and one at
            // y 2.4 as a side hit.
            if(transform.position.y + salto < collision.transform.position.y)
            {
                collision.SendMessage("saltoene");
                Destroy(gameObject);

            }
            else
            {
                collision.SendMessage("dañoEnemigo", transform.position.x);
            }
            
        }
    }
}
