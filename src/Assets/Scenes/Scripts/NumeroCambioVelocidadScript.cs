/*
 * Puts the object at a random local spot on start and lets other code destroy it.
 */
using UnityEngine;

public class NumeroCambioVelocidadScript : MonoBehaviour {

	void Start () {
		transform.localPosition=new Vector3(Random.Range(1.95f, 3.75f), Random.Range(-1.66f, -3.3f), 0);
	}
	
	public void destruirObjeto(){
		Destroy(gameObject);
	}
}
