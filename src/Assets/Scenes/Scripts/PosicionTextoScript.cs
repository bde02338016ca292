/*
 * Sizes a GUIText font as a percent of screen width and, when posicionar is set, keeps the text
 * over objetoBase plus offset in viewport coordinates every frame.
 */
using UnityEngine;

public class PosicionTextoScript : MonoBehaviour {
	public int tamano;
	GUIText texto;
	public bool posicionar;
	public Transform objetoBase;
	Camera camara;
	public Vector3 offset=Vector3.up;

	void Start () {
		texto=gameObject.GetComponent<GUIText>();
		// Integer math: a width of 800 with tamano 5 gives 40.
		texto.fontSize = Screen.width*tamano/100;
		camara=Camera.main;
		if(posicionar){
			gameObject.GetComponent<GUIText>().transform.position = camara.WorldToViewportPoint(objetoBase.position + offset);
		}
	}
	
	void Update () {
		if(posicionar){
			gameObject.GetComponent<GUIText>().transform.position = camara.WorldToViewportPoint(objetoBase.position + offset);
		}
	}
}
