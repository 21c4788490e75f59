using UnityEngine;

public class Fondo_mov : MonoBehaviour
{
    public bool moviendose;
    public float velocidad;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Offset grows with elapsed time; e.g. velocidad 0.1 after 10 seconds gives offset 1.
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * velocidad, 0);
    }
}
