/*
 * Keeps one persistent instance in servicios, starts social platform sign-in on Awake, and reports
 * achievement progress only while the local user is authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ServiciosScript : MonoBehaviour {
	public static ServiciosScript servicios;

	void Awake(){
		if(servicios != null) Destroy(gameObject);
		else servicios = this;
		DontDestroyOnLoad(this);
		Social.localUser.Authenticate(exito => {});
	}

	public bool Autenticado(){
		return Social.localUser.authenticated;
	}

	public bool DesbloquearLogro(int logro, long valor){
		bool exito = false;
		// The achievement id is the integer's decimal text.
		if(Autenticado()) exito = PasarLogro(valor, logro.ToString());
		return exito;
	}

	public bool PasarLogro(long valor, string idLogro){
		bool exito = false;
		Social.ReportProgress(idLogro, valor, resultado => exito = resultado);
		return exito;
	}
}
