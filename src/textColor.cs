using UnityEngine;

public class textColor : MonoBehaviour
{

    public TextMesh text;
    /// <summary>
    /// Color converts implicitly from Vector4 as (r, g, b, a).
    /// </summary>
    Color red1 = new Vector4(1, 0, 0, 1);
    Color green1 = new Vector4(0.5f, 1, 0.5f, 1);
    // Use this for initialization
    void Start()
    {
        // After 0.5 s, show and show2 call each other forever, switching color every 0.3 s.
        Invoke("show", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }

   

    void show()
    {
        text.color = green1;
        Invoke("show2",0.3f);
    }

    void show2()
    {
        text.color = red1;
        Invoke("show", 0.3f);
    }

}
