using UnityEngine;
using UnityEngine.UI;

public class IdiomasScript : MonoBehaviour
{
    SystemLanguage lenguaje;

    public Text regalosChoose; // Elige regalos en la escena Menu
    public Text regalosOpen; // Elige regalos en la escena Menu
    public Text regalosGenial; // Elige regalos en la escena Menu
    public Text regalosWant; // Elige regalos en la escena Menu
    public Text regalosUnlucky; // Elige regalos en la escena Menu

    public Text inicioJuegoNext; // Inicio de juego en la escena EscenaJuego
    public Text inicioJuegoTap; // Inicio de juego en la escena EscenaJuego
    public Text inicioJuegoTapSombra; // Inicio de juego en la escena EscenaJuego

    public Text continuarJuegoNext; // Presentacion para continuar en la escena EscenaJuego
    public Text continuarJuegoTap; // Presentacion para continuar en la escena EscenaJuego
    public Text continuarJuegoTapSombra; // Presentacion para continuar en la escena EscenaJuego
    public Text continuarScore; // Puntaje en la presentacion para continuar en la escena EscenaJuego
    public Text continuarLevelComplete; // Completado en la presentacion para continuar en la escena EscenaJuego
    public Text continuarJuegoAdsContinue; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
    public Text continuarJuegoAdsRate; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
    public Text continuarJuegoAdsRateSombra; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
    public Text continuarJuegoAdsAds; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
    public Text continuarJuegoAdsAdsSombra; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego

    public Text finalJuegoUnlucky; // Final del juego en la escena EscenaJuego
    public Text finalJuegoScore; // Final del juego en la escena EscenaJuego

    public Text itemGanadosBotHair; // Cuadro de Items Ganados en la escena EscenaJuego
    public Text itemGanadosBotShirt; // Cuadro de Items Ganados en la escena EscenaJuego
    public Text itemGanadosBotShort; // Cuadro de Items Ganados en la escena EscenaJuego
    public Text itemGanadosBotShoe; // Cuadro de Items Ganados en la escena EscenaJuego

    public Text resultadoAdsFail; // Si no vio video en la escena EscenaJuego
    public Text resultadoAdsFailSombra; // Si no vio video en la escena EscenaJuego
    public Text resultadoAdsFailText; // Si no vio video en la escena EscenaJuego
    public Text resultadoAdsFailTextSombra; // Si no vio video en la escena EscenaJuego

    public Text resultadoAdsSuccess; // Si  vio video en la escena EscenaJuego
    public Text resultadoAdsSuccessText; // Si  vio video en la escena EscenaJuego
    public Text resultadoAdsSuccessTextSombra; // Si  vio video en la escena EscenaJuego

    public Text resultadoAdsReasonText; // Retroalimentacion para razon de error en video, en la escena EscenaJuego
    public Text resultadoAdsReasonTextSombra; // Retroalimentacion para razon de error en video, en la escena EscenaJuego

    public Text ganadorGanadorPalabra; // Ganador en la escena EscenaJuego
    public Text ganadorGanadorPalabraSombra; // Ganador en la escena EscenaJuego
    public Text ganadorFelicitacion; // Ganador en la escena EscenaJuego
    public Text ganadorScore; // Ganador en la escena EscenaJuego

    public Text velocidad; // Velocidad en el HUD

    public Text GoalA; // Retroalimentacion en gol sobre la velocidad en el HUD
    public Text GoalASombra; // Retroalimentacion en gol sobre la velocidad en el HUD

    public Text Missed; // Retroalimentacion cuando el jugador fallo en HUD
    public Text MissedSombra; // Retroalimentacion cuando el jugador fallo en HUD

    public Text Lost; // Retroalimentacion cuando el jugador perdio la pelota en el HUD
    public Text LostSombra; // Retroalimentacion cuando el jugador perdio la pelota en el HUD

    public bool testing;

    private void Awake()
    {
        lenguaje = SystemLanguage.Spanish;
        if(testing)
        {
            lenguaje = SystemLanguage.English;
        }
    }

    void Start () {
        if(Application.systemLanguage == lenguaje)
        {
            regalosChoose.text = "Elige 3 Regalos"; // Elige regalos en la escena Menu
            regalosOpen.text = "Abrir Regalos"; // Elige regalos en la escena Menu
            regalosGenial.text = "Genial!!! :)"; // Elige regalos en la escena Menu
            regalosWant.text = "Quieres ver tu nuevo Item?"; // Elige regalos en la escena Menu
            regalosUnlucky.text = "Mala Suerte :("; // Elige regalos en la escena Menu

            inicioJuegoNext.text = "Siguiente rival:"; // Inicio de juego en la escena EscenaJuego
            inicioJuegoTap.text = "Presiona para iniciar"; // Inicio de juego en la escena EscenaJuego
            inicioJuegoTapSombra.text = "Presiona para iniciar"; // Inicio de juego en la escena EscenaJuego

            continuarJuegoNext.text = "Siguiente rival:"; // Presentacion para continuar en la escena EscenaJuego
            continuarJuegoTap.text = "Presiona para continuar"; // Presentacion para continuar en la escena EscenaJuego
            continuarJuegoTapSombra.text = "Presiona para continuar"; // Presentacion para continuar en la escena EscenaJuego
            continuarScore.text = "Puntaje:"; // Puntaje en la presentacion para continuar en la escena EscenaJuego
            continuarLevelComplete.text = "Excelente!!!"; // Completado en la presentacion para continuar en la escena EscenaJuego
            continuarJuegoAdsContinue.text = "Continuar?"; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
            continuarJuegoAdsRate.text = "Ratea este juego para seguir corriendo"; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
            continuarJuegoAdsRateSombra.text = "Ratea este juego para seguir corriendo"; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
            continuarJuegoAdsAds.text = "Mira un corto video para seguir corriendo"; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego
            continuarJuegoAdsAdsSombra.text = "Mira un corto video para seguir corriendo"; // Deseas continuar jugando en la presentacion de continuar del final del juego en la escena EscenaJuego

            finalJuegoUnlucky.text = "Mala Suerte!"; // Final del juego en la escena EscenaJuego
            finalJuegoScore.text = "Mejor Puntaje:"; // Final del juego en la escena EscenaJuego

            itemGanadosBotHair.text = "Pelo"; // Cuadro de Items Ganados en la escena EscenaJuego
            itemGanadosBotShirt.text = "Polo"; // Cuadro de Items Ganados en la escena EscenaJuego
            itemGanadosBotShort.text = "Short"; // Cuadro de Items Ganados en la escena EscenaJuego
            itemGanadosBotShoe.text = "Chimp"; // Cuadro de Items Ganados en la escena EscenaJuego

            resultadoAdsFail.text = "Fallo"; // Si no vio video en la escena EscenaJuego
            resultadoAdsFailSombra.text = "Fallo"; // Si no vio video en la escena EscenaJuego
            resultadoAdsFailText.text = "El Ad de video no fue visto"; // Si no vio video en la escena EscenaJuego
            resultadoAdsFailTextSombra.text = "El Ad de video no fue visto"; // Si no vio video en la escena EscenaJuego

            resultadoAdsSuccess.text = "Exito!!!"; // Si  vio video en la escena EscenaJuego
            resultadoAdsSuccessText.text = "El Ad de video fue visto"; // Si  vio video en la escena EscenaJuego
            resultadoAdsSuccessTextSombra.text = "El Ad de video fue visto"; // Si  vio video en la escena EscenaJuego

            resultadoAdsReasonText.text = "Video terminado"; // Retroalimentacion para razon de error en video, en la escena EscenaJuego
            resultadoAdsReasonTextSombra.text = "Video terminado"; // Retroalimentacion para razon de error en video, en la escena EscenaJuego

            ganadorGanadorPalabra.text = "Ganaste!!!"; // Ganador en la escena EscenaJuego
            ganadorGanadorPalabraSombra.text = "Ganaste!!!"; // Ganador en la escena EscenaJuego
            ganadorFelicitacion.text = "Felicitaciones"; // Ganador en la escena EscenaJuego
            ganadorScore.text = "Puntaje:"; // Ganador en la escena EscenaJuego

            velocidad.text = "velocidad"; // Velocidad en el HUD

            GoalA.text = "O"; // Retroalimentacion en gol sobre la velocidad en el HUD
            GoalASombra.text = "O"; // Retroalimentacion en gol sobre la velocidad en el HUD

            Missed.text = "Fallaste"; // Retroalimentacion cuando el jugador fallo en HUD
            MissedSombra.text = "Fallaste"; // Retroalimentacion cuando el jugador fallo en HUD

            Lost.text = "Balon perdido"; // Retroalimentacion cuando el jugador perdio la pelota en el HUD
            LostSombra.text = "Balon perdido"; // Retroalimentacion cuando el jugador perdio la pelota en el HUD
        }
    }
}
