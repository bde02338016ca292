/*
 * Swaps the four menu labels for Spanish text at startup when the device language is Spanish, and
 * leaves the scene's own text otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IdiomaMenuScript : MonoBehaviour {

    private SystemLanguage lenguaje;

    public Text fallo;
    public Text masRapido;
    public Text tip;
    public Text velocidad;

    void Awake () {
        lenguaje = SystemLanguage.Spanish;
    }

    void Start () {
		
        // Only an exact match with Spanish changes the labels; every other language keeps them.
        if(Application.systemLanguage == lenguaje){
            fallo.text = "Mientras mas falles ->";
            masRapido.text = "Mas rapido va el juego ->";
            tip.text = "Cada 3 pases acertados, la velocidad del juego se reduce 1 punto";
            velocidad.text = "velocidad";
        }

	}
	

}
