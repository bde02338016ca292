/*
 * Shows or hides vel4 and vel5 together.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	public RectTransform vel4;
	public RectTransform vel5;

	public void Aparecer(){
		vel4.gameObject.SetActive(true);
		vel5.gameObject.SetActive(true);
	}

	public void Desaparecer(){
		vel4.gameObject.SetActive(false);
		vel5.gameObject.SetActive(false);
	}
}
