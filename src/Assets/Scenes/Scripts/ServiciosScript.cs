using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ServiciosScript : MonoBehaviour {
	public static ServiciosScript servicios;

	void Awake(){
		if(servicios != null) Destroy(servicios);
		else servicios = this;
		DontDestroyOnLoad(this);
	}

	public bool Autenticado(){
		return Social.localUser.authenticated;
	}

	public bool DesbloquearLogro(int logro, long valor){
		bool exito = false;
		return exito;
	}

	public bool PasarLogro(long valor, string idLogro){
		return true;
	}
}
