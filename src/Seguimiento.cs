/*
 * Each physics step, smoothly follows seguir's x and y over about retardo seconds, clamps the
 * result to the CampoMin to CampoMax box, and keeps its own z.
 */
using UnityEngine;

public class Seguimiento : MonoBehaviour
{
    public GameObject seguir;
    public Vector2 CampoMin;
    public Vector2 CampoMax;
    public float retardo;
    /// <summary>
    /// Per-axis velocity that SmoothDamp reads and updates between calls.
    /// </summary>
    private Vector2 velocidad;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        float px = Mathf.SmoothDamp(transform.position.x, seguir.transform.position.x, ref velocidad.x, retardo);
        float py = Mathf.SmoothDamp(transform.position.y, seguir.transform.position.y, ref velocidad.y, retardo);
        transform.position = new Vector3(Mathf.Clamp(px, CampoMin.x, CampoMax.x), Mathf.Clamp(py, CampoMin.y, CampoMax.y), transform.position.z);
    }
}
