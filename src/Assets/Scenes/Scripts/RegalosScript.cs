/*
 * Inspector data for one gift: sprite, code, type and colour, read by the reel.
 */
using UnityEngine;

public class RegalosScript : MonoBehaviour {

	public Sprite item;
	public int codigo;
	public int tipo;
	public int color;
}
