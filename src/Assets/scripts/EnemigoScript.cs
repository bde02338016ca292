using UnityEngine;

public class EnemigoScript : MonoBehaviour {

	public Vector3 posicionFinal;
	public float velocidad;		//velocidad de cada enemigo
	
	public float posicionJugadorY;
	public SpriteRenderer[] dibujoEnemigo;		//para llevar los dibujos de todos los enemigos hacia adelante solo una vez
	private bool cambioLayer;
	
	public Transform pelota;
	public BoxCollider2D pies;
	private bool huboChoque;
	private bool permitirChoque = true;
	
	
	// Update is called once per frame
	void Update () {
		
		//si el juego esta en pausa
		if(!VariablesGlobalesScript.pausa)
		{
			//revisar si se le cambio la velocidad desde afuera ya sea por barras o de otra forma.
			if(VariablesGlobalesScript.velocidadEnemigos != velocidad)
			{
				velocidad = VariablesGlobalesScript.velocidadEnemigos;
			}
			
			//mover el enemigo hacia abajo y si llego a su destino final destruirse
			if(transform.position.y < posicionFinal.y)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y + (Time.deltaTime * velocidad), 0);
			}
			else
			{
				VariablesGlobalesScript.enemigosDestruidos++;
				Destroy(this.gameObject);
			}
			
			//colocar al enemigo por delante de la pelota
			if(!cambioLayer)
			{
				if(transform.position.y >= posicionJugadorY)
				{
					for (int i = 0; i < dibujoEnemigo.Length; i++) 
					{
						dibujoEnemigo[i].sortingLayerName = "EnemigoDespues";
						cambioLayer = true;
					}	
				}
			}
			
			//revisar si el enemigo choco con el jugador
			if(permitirChoque)
			{
				chequearChoque();
			}
		}
	}
	
	void chequearChoque()
	{
		if(!huboChoque)
		{
			Vector2 posVector = new Vector2(pelota.position.x, pelota.position.y);
			bool toco = pies.OverlapPoint(posVector);
			if(toco)
			{
				VariablesGlobalesScript.jugadorPerdioBalon = true;
				huboChoque = true;
			}
		}
	}
}
