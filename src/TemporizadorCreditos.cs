/*
 * Loads the scene named nivel tiempo seconds after start; WaitForSeconds counts scaled time, so a
 * timeScale of 0 stalls it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TemporizadorCreditos : MonoBehaviour {
    public string nivel;
    public float tiempo = 1f;
	
	void Start () {
        StartCoroutine(Temp());
	}
	
    IEnumerator Temp()
    {
        yield return new WaitForSeconds(tiempo);
        SceneManager.LoadScene(nivel);
    }
}
