/*
 * Drives the leaderboard UI. It saves the typed nick, submits the current score only when it beats
 * the stored best, and fills the Text rows from the server reply. Update polls the flags on the
 * LeaderBoardPHPScript of this GameObject and clears each flag after handling it, so every
 * finished request is handled once. A successful insert saves the high score and then reloads the
 * list.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardScript : MonoBehaviour {

	string nomUsuario;
	public InputField nickUsuario;
	public Text[] logins;
	public Text[] puntajes;
	LeaderBoardPHPScript php;
	public RectTransform cargando;
	public RectTransform login;
	int puntajeFinal;
	int puntajeMasAlto;
	public RectTransform LeaderBoard;

	// Use this for initialization
	void Start () {
		nomUsuario=PlayerPrefs.GetString("User");
		nickUsuario.text=nomUsuario;
		php=GetComponent<LeaderBoardPHPScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(php.terminoCargarLeaderBoard){
			DistribuirData(php.textoCargado);
			php.terminoCargarLeaderBoard=false;
		}
		if(php.terminoInsertarLeaderBoard){
			IgualarPuntajesGlobales();
			CargarLeaderBoard();
			php.terminoInsertarLeaderBoard=false;
		}
	}

	void CargarLeaderBoard(){
		php.CargarLeaderBoard();
	}

	public void InsertarLeaderBoard(){
		puntajeFinal=VariablesGlobalesScript.puntajeActual;
		puntajeMasAlto=VariablesGlobalesScript.puntajeMasAlto;
		login.gameObject.SetActive(false);
		cargando.gameObject.SetActive(true);
		nomUsuario=nickUsuario.text;
		PlayerPrefs.SetString("User", nomUsuario);
		// For example, a score of 120 with a best of 100 is inserted, while a score of 80 only
		// reloads the list.
		if(nomUsuario!=string.Empty & puntajeFinal>0 & puntajeFinal > puntajeMasAlto){
			Debug.Log("Entro");
			php.InsertarLeaderBoard(nomUsuario, puntajeFinal);
		}
		else{
			CargarLeaderBoard();
		}
	}

	void DistribuirData(string data){
		// Rows end with '}' and fields are split by '*'. "ana*50}bob*40}" gives three pieces, and
		// Length-1 skips the trailing empty one. Rows beyond the Text arrays are dropped.
		string[] cargueData = data.Split('}');
		for(int i=0; i<cargueData.Length-1 && i<logins.Length && i<puntajes.Length; i++){
			string[] datosPersona = cargueData[i].Split('*');
			if(datosPersona.Length<2){
				continue;
			}
			logins[i].text=datosPersona[0];
			puntajes[i].text=datosPersona[1];
		}
		cargando.gameObject.SetActive(false);
	}

	void IgualarPuntajesGlobales(){
		VariablesGlobalesScript.GuardarPuntajeMasAlto();
	}

	public void SalirLeaderBoard(){
		login.gameObject.SetActive(true);
		LeaderBoard.gameObject.SetActive(false);
	}
}
