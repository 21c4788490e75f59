using UnityEngine;
using UnityEngine.SceneManagement;

public class pasar : MonoBehaviour
{
    public string nivel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only the player triggers loading the scene named in nivel.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            SceneManager.LoadScene(nivel);
        }
    }
}
