/*
 * Swings a door between 0 and -90 degrees of yaw when a click happens while something is inside
 * its trigger. It also keeps the UI text named TextPuertas showing the matching prompt. Opening
 * needs the static doorKey, which Puertallave7 sets; closing does not.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuertaScript7 : MonoBehaviour
{

   
    /// <summary>
    /// Static, so every PuertaScript7 door shares one key flag, separate from the one in
    /// PuertaScript8.
    /// </summary>
    public static bool doorKey = false; //boleano para verificar si tenemos la llave
    public bool open; //si esta abierto o no
    public bool close;//si esta cerrado o no
    public bool inTrigger; //si cruza por la puerta

    //Detección de una colisión
    void OnTriggerEnter(Collider other)
    {
        // Any collider entering sets this, not only the player.
        inTrigger = true;
    }
    void OnTriggerStay(Collider other)
    {
        Mensaje();
    }
    void OnTriggerExit(Collider other)
    {
        inTrigger = false;
        GameObject.Find("TextPuertas").GetComponent<Text>().text = "";
    }



    void Update()
    {
        if (inTrigger == true)
        {
            // With open and close both false, as at start, a click only sets close, so the door
            // opens on the following click once the key is held.
            if (close)
            {
                if (doorKey)
                {
                    if (Input.GetKeyDown(KeyCode.Mouse0))
                    {
                        open = true;
                        close = false;
                    }


                }
            }
            else
            {
                if (Input.GetKeyDown(KeyCode.Mouse0))
                {
                    close = true;
                    open = false;
                }

            }
        }



        if (open)
        {
            // RotateTowards turns at most 200 degrees per second, so at 60 frames per second the
            // 90-degree swing takes about 0.45 s; the door is driven toward its target every frame
            // whether or not anyone is near.
            Quaternion targetRotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, -90, 0), Time.deltaTime * 200);
            transform.rotation = targetRotation;
        }
        else
        {
            Quaternion targetRotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 200);
            transform.rotation = targetRotation;

        }

    }
    void Start()
    {

    }
    void Mensaje()
    {
        if (inTrigger == true)
        {
            if (open == true)
            {
                GameObject.Find("TextPuertas").GetComponent<Text>().text = "Toca la puerta para cerrar.";
            }
            else
                if (doorKey == true)
            {
                GameObject.Find("TextPuertas").GetComponent<Text>().text = "Toca la puerta para abrir.";
            }
            else
            {
                GameObject.Find("TextPuertas").GetComponent<Text>().text = "¡Necesitas una llave!";

            }
        }
        else
        {
            GameObject.Find("TextPuertas").GetComponent<Text>().text = "";
        }
    }
}
