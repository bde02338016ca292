/*
 * Waits for a rating timer or an ad result, opens the matching panel, then disables itself so it
 * acts once.
 */
using UnityEngine;

public class RevisarContinuarJuegoScript : MonoBehaviour {

	public ManejadorPanelesScript panelesScript;	
	public bool rateo;
	float tiempoTranscurrido;
	float tiempoDeEspera=5;

	void Update () {
		// Needs five seconds of accumulated frame time before saving the rating.
		if(rateo){
			tiempoTranscurrido += Time.deltaTime;			
			
			if (tiempoTranscurrido >= tiempoDeEspera){
				panelesScript.AbrirExitoAds();
				VariablesGlobalesScript.GuardarRateo();
				VariablesGlobalesScript.vioVideoAds=true;
				gameObject.SetActive(false);
			}
		}
		// Checked every frame whatever rateo is; vioAdsConExito chooses the success or failure
		// panel.
		if(VariablesGlobalesScript.opcionVerAds){
			panelesScript.CerrarContinuarJuegoAds();
			if(VariablesGlobalesScript.vioAdsConExito){
				VariablesGlobalesScript.vioVideoAds=true;
				panelesScript.AbrirExitoAds();
			}
			else{
				panelesScript.AbrirFalloAds();
			}
			gameObject.SetActive(false);
		}
	}
}
