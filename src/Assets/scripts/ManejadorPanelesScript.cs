/*
 * Drives the game scene's panels and their score and country labels. Start chooses the opening
 * screen from VariablesGlobalesScript: the start panel with the pre-match panel, the winner panel
 * on level 9, or straight into play with stadium audio. Each Abrir/Cerrar pair calls GoIn or
 * GoOut, which scale a panel up from zero or down from one in a coroutine and then snap it to its
 * final state. Opening the start panel sets the shared pausa flag and shows a banner; closing it
 * clears pausa and hides the banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManejadorPanelesScript : MonoBehaviour {
    public RectTransform pnlInicio, regalos, inicioJuego, continuarJuego, continuarJuegoAds, finalJuego, itemGanados, Ganador, VideoAds, RateGame, AdGrande, leaderBoard;
    public Text puntajeActual, puntajeActualSombra, puntajeMejor;
    public RectTransform falloAds, exitoAds, itemGanadosOkIniciarJuego, itemGanadosOkContinuarJuego;
    public Text bestScoreInicio, bestScoreContinuar, numScore, numScoreSombra, country, countryContinuar;
    public Transform botones, botonesRotacion;
    public Text numScoreFinal, numScoreSombraFinal;
    public ManejadorAudiosScript audios;
    public Text tiempoTranscurrido, razonFallo, razonFalloSombra;
    public RectTransform botonOkAdGrandeCJ, botonOkAdGrandeFJ, botonOkAdGrandeCJA, botonOkAdGrandeRE;
    public Text textoFailAdGrande, textoSuccessAdGrande;

    // Use this for initialization
    void Start () {
		// Level 9 shows the winner panel even when abrirPNLInicio is false. The last branch opens
		// no panel and switches from menu music to stadium sound and the whistle.
		if(VariablesGlobalesScript.abrirPNLInicio & VariablesGlobalesScript.nivel != 9)
        {
            AbrirPnlInicio();
            AbrirInicioJuego();
        }
        else if (VariablesGlobalesScript.nivel == 9)
        {
            AbrirPnlInicio();
            AbrirGanador();
        }
        else
        {
            audios.PararCancion();
            audios.EmpezarSonidoEstadio();
            audios.EmpezarSilbato();
        }
        bestScoreInicio.text = "Best Score: " + VariablesGlobalesScript.puntajeMasAlto;
        // The continue panel reuses the same best score text.
        bestScoreContinuar.text = bestScoreInicio.text;

        // Levels 0 and 1 set both country labels. Levels 2 to 7 change only the next-rival label,
        // so country keeps the text set in the scene.
        if(VariablesGlobalesScript.nivel == 0)
        {
            country.text = "Croatia";
            countryContinuar.text = "Sweden";
        }

        if (VariablesGlobalesScript.nivel == 1)
        {
            country.text = "Sweden";
            countryContinuar.text = "Slovenia";
        }

        if (VariablesGlobalesScript.nivel == 2)
        {
            countryContinuar.text = "Denmark";
        }

        if (VariablesGlobalesScript.nivel == 3)
        {
            countryContinuar.text = "Germany";
        }

        if (VariablesGlobalesScript.nivel == 4)
        {
            countryContinuar.text = "Poland";
        }

        if (VariablesGlobalesScript.nivel == 5)
        {
            countryContinuar.text = "Qatar";
        }

        if (VariablesGlobalesScript.nivel == 6)
        {
            countryContinuar.text = "France";
        }

        if (VariablesGlobalesScript.nivel == 7)
        {
            countryContinuar.text = "Brazil";
        }

        // Level 8 swaps the normal button set for the rotation buttons.
        if (VariablesGlobalesScript.nivel == 8)
        {
            botones.gameObject.SetActive(false);
            botonesRotacion.gameObject.SetActive(true);
        }

        // Shows one interstitial after the third restart counted by ReiniciarJuego, then the count
        // starts over.
        if(VariablesGlobalesScript.vecesPerdidas > 2)
        {
            AppOdealScript.appOdealScript.MostrarInterstitial();
            VariablesGlobalesScript.vecesPerdidas = 0;
        }

    }

    private void Update()
    {
        // Copies the shared remaining-time string into the label every frame.
        tiempoTranscurrido.text = VariablesGlobalesScript.tiempoRestante;
    }

    public void CerrarPnlInicio()
    {
        // Unpauses at once, while the panel shrinks over 0.2 s with no delay.
        VariablesGlobalesScript.pausa = false;
        audios.PararCancion();
        audios.EmpezarSonidoEstadio();
        audios.EmpezarSilbato();
        GoOut(pnlInicio.gameObject, 0.2f, 0);
        AppOdealScript.appOdealScript.EsconderBanner();
    }

    public void AbrirPnlInicio()
    {
        AppOdealScript.appOdealScript.MostrarBanner();
        audios.EmpezarCancion();
        audios.PararSonidoEstadio();
        GoIn(pnlInicio.gameObject, 0.2f, 0.2f);
        // pausa is set right away, even though the panel only starts growing after a 0.2 s delay.
        VariablesGlobalesScript.pausa = true;
    }

    public void AbrirContinuarJuego()
    {
        GoIn(continuarJuego.gameObject, 0.2f, 0.2f);
        puntajeActual.text = VariablesGlobalesScript.puntajeActual.ToString();
        puntajeActualSombra.text = VariablesGlobalesScript.puntajeActual.ToString();
        puntajeMejor.text = "Best: " + VariablesGlobalesScript.puntajeMasAlto.ToString();
    }

    public void CerrarContinuarJuego()
    {
        GoOut(continuarJuego.gameObject, 0.2f, 0);
    }

    public void AbrirContinuarJuegoAds()
    {
        GoIn(continuarJuegoAds.gameObject, 0.2f, 0.2f);
        // Only one continue option is switched on here: rating while no rating has been saved,
        // otherwise the video offer.
        if (!VariablesGlobalesScript.RateoGuardado())
        {
            RateGame.gameObject.SetActive(true);
        }
        else
        {
            VideoAds.gameObject.SetActive(true);
        }
    }

    public void CerrarContinuarJuegoAds()
    {
        GoOut(continuarJuegoAds.gameObject, 0.2f, 0);
    }

    public void AbrirInicioJuego()
    {
        GoIn(inicioJuego.gameObject, 0.2f, 0.2f);
    }

    public void CerrarInicioJuego()
    {
        GoOut(inicioJuego.gameObject, 0.2f, 0);
    }

    public void AbrirItemGanados(bool okInicio)
    {
        GoIn(itemGanados.gameObject, 0.2f, 0.2f);
        // Chooses which OK button is shown: one for the start flow, one for the continue flow.
        if(okInicio)
        {
            itemGanadosOkIniciarJuego.gameObject.SetActive(true);
            itemGanadosOkContinuarJuego.gameObject.SetActive(false);
        }
        else
        {
            itemGanadosOkIniciarJuego.gameObject.SetActive(false);
            itemGanadosOkContinuarJuego.gameObject.SetActive(true);
        }
    }

    public void CerrarItemGanados()
    {
        // Item choices are saved before the panel closes.
        VariablesGlobalesScript.GuardarDatosItemsUsando();
        VariablesGlobalesScript.GuardarCodigosItemsUsando();
        GoOut(itemGanados.gameObject, 0.2f, 0);
    }

    public void AbrirRegalos()
    {
        GoIn(regalos.gameObject, 0.2f, 0.2f);
    }

    public void CerrarRegalos()
    {
        GoOut(regalos.gameObject, 0.2f, 0);
    }

    public void AbrirFinalJuego()
    {
        numScore.text = VariablesGlobalesScript.puntajeActual.ToString();
        numScoreSombra.text = VariablesGlobalesScript.puntajeActual.ToString();
        GoIn(finalJuego.gameObject, 0.2f, 0.2f);
    }

    public void CerrarFinalJuego()
    {
        GoOut(finalJuego.gameObject, 0.2f, 0);
    }

    public void AbrirFalloAds()
    {
        // The failure reason is written to both the text and its shadow copy before the panel
        // appears.
        razonFallo.text = VariablesGlobalesScript.fallaVideo;
        razonFalloSombra.text = VariablesGlobalesScript.fallaVideo;
        GoIn(falloAds.gameObject, 0.2f, 0.2f);
    }

    public void CerrarFalloAds()
    {
        GoOut(falloAds.gameObject, 0.2f, 0);
    }

    public void AbrirExitoAds()
    {
        GoIn(exitoAds.gameObject, 0.2f, 0.2f);
    }

    public void CerrarExitoAds()
    {
        GoOut(exitoAds.gameObject, 0.2f, 0);
    }

    public void AbrirGanador()
    {
        numScoreFinal.text = VariablesGlobalesScript.puntajeActual.ToString();
        numScoreSombraFinal.text = VariablesGlobalesScript.puntajeActual.ToString();
        GoIn(Ganador.gameObject, 0.2f, 0.2f);
    }

    public void CerrarGanador()
    {
        GoOut(Ganador.gameObject, 0.2f, 0);
    }

    public void AbrirLeaderBoard()
    {
        GoIn(leaderBoard.gameObject, 0.2f, 0.2f);
    }

    public void AbrirAdGrande(int numEscenaAbrir)
    {
        // Values 1 and 4 turn on the success text and values 2 and 3 the failure text, each with
        // its own OK button. Any other value shows the panel with nothing extra turned on.
        if(numEscenaAbrir == 1)
        {
            textoSuccessAdGrande.gameObject.SetActive(true);
            botonOkAdGrandeCJ.gameObject.SetActive(true);
        }
        if (numEscenaAbrir == 2)
        {
            botonOkAdGrandeCJA.gameObject.SetActive(true);
            textoFailAdGrande.gameObject.SetActive(true);
        }
        if (numEscenaAbrir == 3)
        {
            botonOkAdGrandeFJ.gameObject.SetActive(true);
            textoFailAdGrande.gameObject.SetActive(true);
        }
        if (numEscenaAbrir == 4)
        {
            botonOkAdGrandeRE.gameObject.SetActive(true);
            textoSuccessAdGrande.gameObject.SetActive(true);
        }
        GoIn(AdGrande.gameObject, 0.2f, 0.2f);
    }

    public void CerrarAdGrande()
    {
        GoOut(AdGrande.gameObject, 0.2f, 0);
    }

    // Animaciones

    public void GoOut(GameObject obj, float time, float delay)
    {
        // Starts from full size so the shrink is always visible; the callback then zeroes the
        // scale and deactivates the object.
        obj.transform.localScale = Vector3.one;
        StartCoroutine(GoInOrOutCorout(obj, 0, time, delay, () =>
        {
            obj.transform.localScale = Vector3.zero;
            obj.SetActive(false);
        }));
    }

    public void GoIn(GameObject obj, float time, float delay)
    {
        // Starts at zero so the panel stays invisible through the delay and then grows; the
        // callback snaps the scale to exactly one.
        obj.transform.localScale = Vector3.zero;
        StartCoroutine(GoInOrOutCorout(obj, 1, time, delay, () =>
        {
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
        }));
    }

    IEnumerator GoInOrOutCorout(GameObject obj, float scale, float time, float delay, System.Action callback)
    {
        // Activated first, so a closing panel stays visible while it shrinks and an opening panel
        // is active but at scale zero until it grows.
        obj.SetActive(true);

        yield return new WaitForSeconds(delay);

        Vector3 originalScale = obj.transform.localScale;
        Vector3 targetScale = Vector3.one * scale;

        float originalTime = time;

        // t = time / originalTime falls from 1 to 0, which moves the scale from originalScale to
        // targetScale. With time 0.2 and 0.05 s frames, t goes 0.75, 0.5, 0.25, 0, so GoIn scales
        // through 0.25, 0.5, 0.75 and 1. A final negative t is clamped by Vector3.Lerp, and a time
        // of 0 skips the loop and runs the callback at once.
        while (time > 0)
        {
            time -= Time.deltaTime;
            obj.transform.localScale = Vector3.Lerp(targetScale, originalScale, time / originalTime);
            yield return 0;
        }

        if (callback != null)
            callback();
    }

}
