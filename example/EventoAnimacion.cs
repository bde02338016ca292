using UnityEngine;

// Hace de evento de una animacion de Unity: llama al metodo del objeto un tiempo despues de empezar
public class EventoAnimacion : MonoBehaviour {

	public string metodo;
	public float tiempo;
	float transcurrido;
	bool llamado;

	void Update () {
		transcurrido += Time.deltaTime;
		if(!llamado && transcurrido >= tiempo){
			llamado = true;
			gameObject.SendMessage(metodo);
		}
	}
}
