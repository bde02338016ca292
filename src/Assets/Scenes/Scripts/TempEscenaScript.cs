/*
 * Loads EscenaJuego on start; guardarPuntajeMasAlto submits a fixed score of 245 as a high-score
 * candidate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TempEscenaScript : MonoBehaviour {

	void Start () {
		SceneManager.LoadScene("EscenaJuego");
	}
	
	public void guardarPuntajeMasAlto(){
		VariablesGlobalesScript.puntajeActual=245;
		VariablesGlobalesScript.GuardarPuntajeMasAlto();
	}
}
