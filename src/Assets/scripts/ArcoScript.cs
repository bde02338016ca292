using UnityEngine;

public class ArcoScript : MonoBehaviour {

	public bool iniciar;
	public CursorScript cursor;
	private bool disparoIniciado;

	void Update () {
		//al acabar el tiempo empieza el tiro al arco, una sola vez
		if(iniciar && !disparoIniciado)
		{
			cursor.iniciar = true;
			disparoIniciado = true;
		}
	}
}
