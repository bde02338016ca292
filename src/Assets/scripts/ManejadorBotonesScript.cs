/*
 * Routes on-screen buttons to IAScript, and also the arrow and A/D keys when keyboard play is on.
 * It handles the continue options, scene loads and the reset of shared game state in
 * VariablesGlobalesScript. The continue buttons activate revisarContinuarJuego with its rateo flag
 * set, so that object can tell the rating path from the video path.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManejadorBotonesScript : MonoBehaviour {
    public IAScript ia;
    bool teclado;
    public RevisarContinuarJuegoScript revisarContinuarJuego;

    // Use this for initialization
    void Start () {
        // The keyboard setting is read once, so changing the global later has no effect until this
        // object starts again.
        teclado = VariablesGlobalesScript.juegoTeclado;
    }
	
	// Update is called once per frame
	void Update () {
        if(teclado)
        {
            ManejarBotonesTeclado();
        }
    }

    public void BotonArriba()
    {
        ia.BotonArriba();
    }

    public void BotonDerecha()
    {
        ia.BotonDerecha();
    }

    public void BotonAbajo()
    {
        ia.BotonAbajo();
    }

    public void BotonIzquierda()
    {
        ia.BotonIzquierda();
    }

    /// <summary>
    /// Side moves are ignored while paused; the four direction buttons are passed on even then.
    /// </summary>
    public void BotonFlechaDerecha()
    {
        if (!VariablesGlobalesScript.pausa)
        {
            ia.BotonFlechaDerecha();
        }
    }

    public void BotonFlechaIzquierda()
    {
        if (!VariablesGlobalesScript.pausa)
        {
            ia.BotonFlechaIzquierda();
        }
    }

    private void ManejarBotonesTeclado()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            BotonArriba();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            BotonAbajo();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            BotonIzquierda();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            BotonDerecha();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            BotonFlechaDerecha();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            BotonFlechaIzquierda();
        }
    }

    public void RatearJuego()
    {
        revisarContinuarJuego.rateo = true;
        revisarContinuarJuego.gameObject.SetActive(true);
        // The flag is set and the object activated before the app leaves for the store page.
        Application.OpenURL("market://details?id=com.example.handballgame");
    }

    public void AbrirVideoAds()
    {
        revisarContinuarJuego.rateo = false;
        revisarContinuarJuego.gameObject.SetActive(true);
        // Shows the video first, then asks for the next one to be cached.
        AppOdealScript.appOdealScript.MostrarVideo();
        AppOdealScript.appOdealScript.CargarCacheVideo();
    }

    public void SiguienteNivel()
    {
        SceneManager.LoadScene("EscenaJuego");
    }

    public void AbrirMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    public void ReiniciarJuego()
    {
        // Level 0 stays at 0, and any other level restarts at 1; for example, losing on level 5
        // goes back to level 1.
        if (VariablesGlobalesScript.nivel == 0)
        {
            VariablesGlobalesScript.nivel = 0;
        }
        else
        {
            VariablesGlobalesScript.nivel = 1;
        }
        VariablesGlobalesScript.velocidadEnemigos = 1f;
        VariablesGlobalesScript.abrirPNLInicio = true;
        VariablesGlobalesScript.numRegalosPresionados = 0;
        VariablesGlobalesScript.vioVideoAds = false;
        VariablesGlobalesScript.vioAdsConExito = false;
        VariablesGlobalesScript.opcionVerAds = false;
        VariablesGlobalesScript.jugadorPerdioBalon = false;
        VariablesGlobalesScript.pasesDados = 0;
        VariablesGlobalesScript.enemigosDestruidos = 0;
        // Runs before puntajeActual is reset to 0, while the finished run's score is still held
        // there.
        VariablesGlobalesScript.GuardarPuntajeMasAlto();
        VariablesGlobalesScript.puntajeActual = 0;
        // ManejadorPanelesScript.Start shows an interstitial once this counter exceeds 2 and then
        // resets it, so the third restart triggers one.
        VariablesGlobalesScript.vecesPerdidas += 1;
    }

    public void AbrirAdJuego()
    {
        Application.OpenURL("market://details?id=com.example.soccergame");
    }
}
