/*
 * Moves a ball in local space, frame by frame, between one side of the field and its centre. One
 * of the four bar flags picks the side: yellow starts at y=+2.55, blue at y=-2.55, green at
 * x=-2.55 and red at x=+2.55. Update runs only the mode whose flag is the sole one set among
 * avanzar, regresar and regresarEsquina. Each mode clears its own flag when it reaches its limit.
 * ColocarPosicion snaps the ball back to its side whenever posicionInicial is set.
 */
using UnityEngine;

public class MoverBalonScript : MonoBehaviour {

	public bool posicionInicial;
	public bool barraAmarilla;
	public bool barraAzul;
	public bool barraVerde;
	public bool barraRojo;
	public bool avanzar;
	public float velocidad;
	public bool regresar;
	public bool regresarEsquina;
	public bool colisionoBalon;
	bool direccionRandom;
	float numdireccionRandom;
	public bool detener;
	
	void Start () {
		colisionoBalon = false;
	}
	
	void Update () {
		// While the global pause is on or detener is set, nothing moves. The else branch then
		// deactivates the object whenever detener is set, paused or not.
		if(!VariablesGlobalesScript.pausa & !detener){
			ColocarPosicion();
			//Avanzar
			if(avanzar & !regresar & !regresarEsquina){
				// Moves toward the centre, forcing the other coordinates to 0. Each step is
				// velocidad*Time.deltaTime: with velocidad 3 at 0.02 s per frame the step is 0.06,
				// so yellow needs about 41 frames to get from 2.55 to below 0.12.
				if(barraAmarilla){
					transform.localPosition=new Vector3(0, transform.localPosition.y-velocidad*Time.deltaTime, 0);
					if(transform.localPosition.y<0.12f){
						avanzar=false;
					}
				}
				if(barraAzul){
					transform.localPosition=new Vector3(0, transform.localPosition.y+velocidad*Time.deltaTime, 0);
					if(transform.localPosition.y>-0.12f){
						avanzar=false;
					}
				}
				if(barraVerde){
					transform.localPosition=new Vector3(transform.localPosition.x+velocidad*Time.deltaTime, 0, 0);
					if(transform.localPosition.x>-0.12f){
						avanzar=false;
					}
				}
				if(barraRojo){
					transform.localPosition=new Vector3(transform.localPosition.x-velocidad*Time.deltaTime, 0, 0);
					if(transform.localPosition.x<0.12f){
						avanzar=false;
					}
				}
			}
			
			//Regresar
			if(!avanzar & regresar & !regresarEsquina){
				// Moves away from the centre. The flag clears when the next step would pass 2.55,
				// but that step is still applied, so the ball stops just beyond the edge.
				if(barraAmarilla){
					if(transform.localPosition.y+velocidad*Time.deltaTime>2.55f){
						regresar=false;
					}
					transform.localPosition=new Vector3(0, transform.localPosition.y+velocidad*Time.deltaTime, 0);

				}
				if(barraAzul){
					if(transform.localPosition.y-velocidad*Time.deltaTime<-2.55f){
						regresar=false;
					}
					transform.localPosition=new Vector3(0, transform.localPosition.y-velocidad*Time.deltaTime, 0);
				}
				if(barraVerde){
					if(transform.localPosition.x-velocidad*Time.deltaTime<-2.55f){
						regresar=false;
					}
					transform.localPosition=new Vector3(transform.localPosition.x-velocidad*Time.deltaTime, 0, 0);

				}
				if(barraRojo){
					if(transform.localPosition.x+velocidad*Time.deltaTime>2.55f){
						regresar=false;
					}
					transform.localPosition=new Vector3(transform.localPosition.x+velocidad*Time.deltaTime, 0, 0);
				}
			}
			
			//Regresar por la esquina
			if(!avanzar & !regresar & regresarEsquina){
				// The sideways factor of +1.1 or -1.1 is drawn once per corner return and kept
				// until direccionRandom is cleared at the edge, so the diagonal stays straight.
				if(!direccionRandom){
					if(Random.Range(0, 2)==0){
						numdireccionRandom=1.1f;
					}
					else{
						numdireccionRandom=-1.1f;
					}
					direccionRandom=true;
				}
				if(barraAmarilla){
					if(transform.localPosition.y+velocidad*Time.deltaTime>2.55f){
						regresarEsquina=false;
						direccionRandom=false;
						// Hands the ball to ColocarPosicion, which snaps it onto its side at the
						// next unpaused frame; the plain return leaves it where it stopped.
						posicionInicial=true;
					}
					transform.localPosition=new Vector3(transform.localPosition.x+velocidad*Time.deltaTime*numdireccionRandom, transform.localPosition.y+velocidad*Time.deltaTime, 0);
					
				}
				if(barraAzul){
					if(transform.localPosition.y-velocidad*Time.deltaTime<-2.55f){
						regresarEsquina=false;
						direccionRandom=false;
						posicionInicial=true;
					}
					transform.localPosition=new Vector3(transform.localPosition.x+velocidad*Time.deltaTime*numdireccionRandom, transform.localPosition.y-velocidad*Time.deltaTime, 0);
				}
				if(barraVerde){
					if(transform.localPosition.x-velocidad*Time.deltaTime<-2.55f){
						regresarEsquina=false;
						direccionRandom=false;
						posicionInicial=true;
					}
					transform.localPosition=new Vector3(transform.localPosition.x-velocidad*Time.deltaTime, transform.localPosition.y+velocidad*Time.deltaTime*numdireccionRandom, 0);
					
				}
				if(barraRojo){
					if(transform.localPosition.x+velocidad*Time.deltaTime>2.55f){
						regresarEsquina=false;
						direccionRandom=false;
						posicionInicial=true;
					}
					transform.localPosition=new Vector3(transform.localPosition.x+velocidad*Time.deltaTime, transform.localPosition.y+velocidad*Time.deltaTime*numdireccionRandom, 0);
				}
			}
		}
		else if(detener){
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each branch needs posicionInicial and clears it, so one call makes at most one reset even if
	/// several bar flags are true.
	/// </summary>
	void ColocarPosicion(){
		if(posicionInicial & barraAmarilla){
			transform.localPosition=new Vector3(0, 2.55f, 0);
			posicionInicial=false;
		}
		if(posicionInicial & barraAzul){
			transform.localPosition=new Vector3(0, -2.55f, 0);
			posicionInicial=false;
		}
		if(posicionInicial & barraVerde){
			transform.localPosition=new Vector3(-2.55f, 0, 0);
			posicionInicial=false;
		}
		if(posicionInicial & barraRojo){
			transform.localPosition=new Vector3(2.55f, 0, 0);
			posicionInicial=false;
		}
	}
	void OnCollisionEnter2D(Collision2D coll) {
		colisionoBalon=true;
	}
	void OnCollisionExit2D(Collision2D coll) {
		colisionoBalon=false;
	}
}
