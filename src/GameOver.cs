using UnityEngine;

public class GameOver : MonoBehaviour

{
    public GameObject cualEsTuCamara;
    private bool dejar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Touching this collider with the player activates the assigned game-over object.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            cualEsTuCamara.SetActive(true);
        }
    }
}
