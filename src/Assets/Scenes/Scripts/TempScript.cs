/*
 * Copies the inspector value nuevoNivel into the global level on start.
 */
using UnityEngine;

public class TempScript : MonoBehaviour {

	public int nuevoNivel;

	void Start () {
		VariablesGlobalesScript.nivel=nuevoNivel;
	}
	
	void Update () {

	
	}
}
