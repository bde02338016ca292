/*
 * Posts forms to two leaderboard PHP endpoints in coroutines and signals completion through public
 * flags that another component polls. Loading stores the reply body in textoCargado and raises
 * terminoCargarLeaderBoard. Inserting sends the nick and score and raises
 * terminoInsertarLeaderBoard, or loads the list instead when the request fails.
 */
using UnityEngine;
using System.Collections;

public class LeaderBoardPHPScript : MonoBehaviour {

	string highscore_url="http://leaderboard.example/LEADER/BeatCargarLeaderBoard.php";
	/// <summary>
	/// Sent as the myform_hash field with every request.
	/// </summary>
	string hash="YOUR_FORM_HASH";
	public bool terminoCargarLeaderBoard;
	public bool terminoInsertarLeaderBoard;
	public string textoCargado;

	public void CargarLeaderBoard(){
		StartCoroutine(CargarLeaderBoards());
	}

	IEnumerator CargarLeaderBoards() {
		highscore_url="http://leaderboard.example/LEADER/BeatCargarLeaderBoard.php";
		WWWForm form = new WWWForm();
		form.AddField("myform_hash", hash);
		WWW download = new WWW(highscore_url, form);
		yield return download;
		if (!string.IsNullOrEmpty(download.error)){
			print( "Error downloading: " + download.error );
			//sin lista: igual termina, para cerrar el panel de carga
			textoCargado=string.Empty;
			terminoCargarLeaderBoard=true;
		}
		else {
			textoCargado=download.text;
			terminoCargarLeaderBoard=true;
			download.Dispose();
		}   
	}

	public void InsertarLeaderBoard(string nick, int puntaje){
		StartCoroutine(InsertarLeaderBoards(nick, puntaje));
	}
	
	IEnumerator InsertarLeaderBoards(string nick, int puntaje) {
		string pregunta_url="http://leaderboard.example/LEADER/BeatInsertarLeaderBoard.php";
		WWWForm form = new WWWForm();
		form.AddField("myform_hash", hash);
		form.AddField("nickusuario", nick);
		// The score travels as its decimal text.
		form.AddField("puntaje", puntaje.ToString());
		WWW download = new WWW(pregunta_url, form);
		yield return download;
		if (!string.IsNullOrEmpty(download.error)){
			print( "Error downloading: " + download.error );
			//no se inserto: solo se carga la lista
			CargarLeaderBoard();
		}
		else {
			terminoInsertarLeaderBoard=true;
			download.Dispose();
		}
	}
}
