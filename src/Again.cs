using UnityEngine;
using UnityEngine.SceneManagement;

public class Again : MonoBehaviour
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
    /// Stops the main camera's music before loading the scene named in nivel, then plays this
    /// object's own sound, keeping the object through the load until it ends.
    /// </summary>
    private void OnMouseDown()
    {
        Camera.main.GetComponent<AudioSource>().Stop();
        Application.LoadLevel(nivel);
        GetComponent<AudioSource>().Play();
        DontDestroyOnLoad(gameObject);
        Destroy(gameObject, GetComponent<AudioSource>().clip.length);

    }
}
