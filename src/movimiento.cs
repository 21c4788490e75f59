/*
 * Drives a 2D player from the Horizontal axis and the up arrow, and feeds speed and tierra to the
 * Animator. Update only records jump requests in saltosi, and FixedUpdate turns them into
 * impulses. Enemies reach saltoene and dañoEnemigo through SendMessage.
 */
using UnityEngine;

public class movimiento : MonoBehaviour
{

    private Fondo_mov Fondiu;
    private Rigidbody2D rbd2;
    public float maxSpeed = 5f;
    public float speed = 2f;
    public float salto = 6.5f;
    public bool tierra = false;
    private bool saltosi = false;
    private Animator anim;
    private SpriteRenderer spr;
    private bool movement = true;
    // Start is called before the first frame update
    void Start()
    {
        
        rbd2 = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("speed", Mathf.Abs(rbd2.velocity.x));
        anim.SetBool("tierra", tierra);
        if (Input.GetKeyDown(KeyCode.UpArrow) && tierra == true)
        {
            saltosi = true;
            
        }

        
    }
    void FixedUpdate()
    {
        Vector3 velocidad = rbd2.velocity;
        // While tierra holds, x speed keeps 75% each step, so 4 drops to 3 and then 2.25 without
        // input; in the air it is left unchanged.
        velocidad.x *= 0.75f;

        if (tierra == true)
        {
            rbd2.velocity = velocidad;
        }
        
        float horizontal = Input.GetAxis("Horizontal");

        if (movement == false)
        {
            horizontal = 0f;
        }

       
        rbd2.AddForce(Vector2.right * speed * horizontal);

        if (rbd2.velocity.x > maxSpeed)
        {
            rbd2.velocity = new Vector2(maxSpeed, rbd2.velocity.y);
        }


        if (rbd2.velocity.x < -maxSpeed)
        {
            rbd2.velocity = new Vector2(-maxSpeed, rbd2.velocity.y);
        }

        if(saltosi == true)
        {
            // Zeroing vertical speed first gives each jump the same height whether the body is
            // rising or falling.
            rbd2.velocity = new Vector2(rbd2.velocity.x, 0);
            rbd2.AddForce(Vector2.up * salto, ForceMode2D.Impulse);
            saltosi = false;
        }

        if (horizontal > 0.1f)
        {
            transform.localScale = new Vector3(1f, 1, 1);
        }

        if (horizontal < -0.1f )
        {
            transform.localScale = new Vector3(-1f, 1, 1);
        }

       
    }
    public void saltoene()
    {
        saltosi = true;
    }

    public void dañoEnemigo(float enemyPosX)
    {
        saltosi = true;
        // An enemy to the right gives sign 1 and a push to the left. Input is ignored until
        // coloragain runs 0.7 s later.
        float sign = Mathf.Sign(enemyPosX - transform.position.x);
        rbd2.AddForce(Vector2.left * sign * salto, ForceMode2D.Impulse);
        movement = false;
        spr.color = Color.red;
        Invoke("coloragain", 0.7f);
    }
    void coloragain()
    {
        movement = true;
        spr.color = Color.white;
    }
}
