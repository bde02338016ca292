/*
 * Handles the main menu buttons: showing and hiding the exit panel, quitting, opening store pages,
 * achievements and the leaderboard panel. ComenzarJuego only raises a flag, and Update then adds
 * up frame time and loads EscenaJuego after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManejadorBotoneMenuScript : MonoBehaviour {

    public RectTransform panelSalir;
    float tiempoTranscurrido = 0;
    bool cambiarEscena = false;
    float tiempoDeEspera = 2;

    public RectTransform leaderBoard;

    void Update(){
        if(cambiarEscena)
            controlarTiempo();
    }

	public void MostrarPanelSalir(){

        // Asks the ad script to show an interstitial and then to load its cache, before opening
        // the exit panel.
        AppOdealScript.appOdealScript.MostrarInterstitial();
        AppOdealScript.appOdealScript.CargarCacheInterstitial();

        panelSalir.gameObject.SetActive(true);
	}

	public void EsconderPanelSalir(){
        panelSalir.gameObject.SetActive(false);
	}

	public void SalirJuego(){
        Application.Quit();
	}

	public void ComenzarJuego(){
        cambiarEscena = true;
	}
    public void RatearJuego()
    {
        Application.OpenURL("market://details?id=handball.games.rio.olympic.team");
    }
    public void MostrarLogros(){
        Social.ShowAchievementsUI();
    }
    public void MasJuegos(){
        Application.OpenURL("market://details?id=would.you.rather.espanol");
    }
    public void MostrarLeaderBoard(){
        leaderBoard.gameObject.SetActive(true);
    }
    public void AbrirAdJuego(){
        Application.OpenURL("market://details?id=single.world.cup.soccer.fantastic");
    }

	private void controlarTiempo(){
        tiempoTranscurrido += Time.deltaTime;
        if(tiempoTranscurrido >= tiempoDeEspera)
        {
            cambiarEscena = false;
            SceneManager.LoadScene("EscenaJuego");
            // tiempoTranscurrido is never reset, so this huge wait stops a second ComenzarJuego
            // call from loading the scene again at once.
            tiempoDeEspera = 4000000;
        }
	}

}
