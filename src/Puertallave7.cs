/*
 * Acts as a key pickup: while a collider is in its trigger it prompts in TextPuertas, and a click
 * then sets PuertaScript7.doorKey and removes the key object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puertallave7 : MonoBehaviour
{
    public bool inTrigger;

    void OnTriggerEnter(Collider other)
    {
        inTrigger = true;
    }
    void OnTriggerExit(Collider other)
    {
        inTrigger = false;
        GameObject.Find("TextPuertas").GetComponent<Text>().text = "";

    }
    void OnTriggerStay(Collider other)
    {
        Mensaje();
    }
    void Mensaje()
    {
        if (inTrigger == true)
        {
            GameObject.Find("TextPuertas").GetComponent<Text>().text = "Toca la llave";

        }
        else
        {
            GameObject.Find("TextPuertas").GetComponent<Text>().text = "";

        }
    }
    void Update()
    {
        if (inTrigger == true)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                PuertaScript7.doorKey = true;
                // Destroy takes effect at the end of the frame, so the text below is still
                // cleared.
                Destroy(gameObject);

                
                GameObject.Find("TextPuertas").GetComponent<Text>().text = "";
            }
        }
    }
}
