using UnityEngine;

public class ArqueroScript : MonoBehaviour {

	public bool iniciar;
	public bool derecha;
	public float velocidad = 4;
	public float distanciaLanzarse = 1.2f;
	private float recorrido;

	void Update () {
		//el arquero se lanza hacia el lado del tiro un trecho y se detiene
		if(iniciar && !VariablesGlobalesScript.pausa && recorrido < distanciaLanzarse)
		{
			float avance = velocidad * Time.deltaTime;
			recorrido += avance;
			if(!derecha) avance = -avance;
			transform.position = new Vector3(transform.position.x + avance, transform.position.y, 0);
		}
	}
}
