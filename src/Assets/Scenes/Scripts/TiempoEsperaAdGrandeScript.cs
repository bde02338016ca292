/*
 * Shows botones after tiempoDeEspera seconds and then hides itself.
 */
using UnityEngine;

public class TiempoEsperaAdGrandeScript : MonoBehaviour {

	float tiempoTranscurrido;
	public RectTransform botones;
	public float tiempoDeEspera=3;

	void Update () {
		tiempoTranscurrido += Time.deltaTime;			
		
		if (tiempoTranscurrido >= tiempoDeEspera){
			botones.gameObject.SetActive(true);
			gameObject.SetActive(false);
			// tiempoTranscurrido keeps its value if the object is re-enabled, so this huge wait
			// stops the check from firing again at once.
			tiempoDeEspera=4000000;
		}
	}
}
