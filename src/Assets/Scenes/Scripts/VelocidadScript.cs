/*
 * Mirrors changes of the global enemy speed on a row of sprites, one slot per change.
 */
using UnityEngine;

public class VelocidadScript : MonoBehaviour {

	public Transform[] posicionVelocidad;
	public Sprite[] imagenesVelocidad;
	float velocidadActual;
	int posicionActual;

	void Start () {
		posicionActual=0;
		velocidadActual=VariablesGlobalesScript.velocidadEnemigos;
	}
	
	void Update () {
		// Each change moves the marker exactly one slot, whatever its size. With four slots and
		// posicionActual 2, slots 0 and 1 get imagenesVelocidad[0], slot 2 gets
		// imagenesVelocidad[1], and slot 3 is emptied. Past the last slot nothing is redrawn, but
		// the speed is still recorded.
		if(velocidadActual != VariablesGlobalesScript.velocidadEnemigos){
			if(VariablesGlobalesScript.velocidadEnemigos>velocidadActual){
				posicionActual++;
			}
			else{
				posicionActual--;
			}
			if(posicionActual<=posicionVelocidad.Length-1){
				for(int i=0; i<=posicionVelocidad.Length-1; i++){
					posicionVelocidad[i].GetComponent<SpriteRenderer>().sprite=null;
				}
				for(int i=0; i<=posicionActual-1; i++){
					posicionVelocidad[i].GetComponent<SpriteRenderer>().sprite=imagenesVelocidad[0];
				}
				posicionVelocidad[posicionActual].GetComponent<SpriteRenderer>().sprite=imagenesVelocidad[1];
			}
			velocidadActual=VariablesGlobalesScript.velocidadEnemigos;
		}
	}
}
