/*
 * Per-button data: button id, plus the code, type and colour of the shown item.
 */
using UnityEngine;

public class ReelBotonItemsScript : MonoBehaviour {

	public int codigoBoton;
	public int codigoItem;
	public int codigoTipoItem;
	public int color;
}
