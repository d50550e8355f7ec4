/*
 * Runs a flashlight battery that drains one unit per second of scaled time and shows its value in
 * a UI text. When it reaches zero, the light turns off, the death object appears and the game
 * pauses. Picking up objects tagged Bateria adds charge. Continuar restores 60 units and unpauses,
 * and IrMenu unpauses before loading the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LinternaControlador : MonoBehaviour {
    public float duracionbateria;
    public byte duracionreoger;
    public GameObject luz;
    public Text textoduracion;
    public GameObject objetomuerte;
    private Anuncio interstitial;

    private void Start()
    {
        objetomuerte.SetActive(false);
    }

    public void Continuar()
    {
        objetomuerte.SetActive(false);
        Time.timeScale = 1;
        duracionbateria = 60;
        textoduracion.text = duracionbateria.ToString();
        luz.SetActive(true);

    }
    public void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Bateria")
        {
            if (duracionbateria <= 0)
            {
                luz.SetActive(true);
            }
            // duracionreoger is a byte, so one pickup adds 0 to 255, e.g. 0 plus 30 gives 30.
            duracionbateria += duracionreoger;
            textoduracion.text = duracionbateria.ToString();
            Destroy(Col.gameObject);
        }
    }

    public void IrMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("cargamenu");
    }
         
    void Update()
    {
        
        if (duracionbateria <= 0)
        {
            
            luz.SetActive(false);
            duracionbateria = 0;
            textoduracion.text = duracionbateria.ToString();
            
            objetomuerte.SetActive(true);
            // Stays paused until Continuar or IrMenu sets the scale back to 1.
            Time.timeScale = 0;
            
            
        }
        else if (duracionbateria > 0)
        {
           
            duracionbateria -= 1 * Time.deltaTime;
            textoduracion.text = duracionbateria.ToString();
        }
    }
}
