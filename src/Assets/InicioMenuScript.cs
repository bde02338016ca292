using UnityEngine;
using UnityEngine.SceneManagement;

public class InicioMenuScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        AppOdealScript.appOdealScript.MostrarBanner();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
