/*
 * Wraps nine AudioSources assigned in the Inspector, so other scripts and UI events can start or
 * halt each sound by name. Empezar methods call Play and Parar methods call Pause. The stadium
 * ambience uses two sources that are always started and paused together.
 */
using UnityEngine;

public class ManejadorAudiosScript : MonoBehaviour {
    public AudioSource sonidoEstadio, sonidoEstadio2, gol, noGol, cancion, silbato, tiro, pase, errado;

    public void EmpezarSonidoEstadio()
    {
        sonidoEstadio.Play();
        sonidoEstadio2.Play();
    }

    public void EmpezarGol()
    {
        gol.Play();
    }

    public void EmpezarNoGol()
    {
        noGol.Play();
    }

    public void EmpezarCancion()
    {
        cancion.Play();
    }

    public void EmpezarSilbato()
    {
        silbato.Play();
    }

    /// <summary>
    /// Pauses rather than stops, so the source keeps its playback position.
    /// </summary>
    public void PararSonidoEstadio()
    {
        sonidoEstadio.Pause();
        sonidoEstadio2.Pause();
    }

    public void PararGol()
    {
        gol.Pause();
    }

    public void PararNoGol()
    {
        noGol.Pause();
    }

    public void PararCancion()
    {
        cancion.Pause();
    }

    public void PararSilbato()
    {
        silbato.Pause();
    }
    public void EmpezarTiro()
    {
        tiro.Play();
    }

    public void PararTiro()
    {
        tiro.Pause();
    }

    public void EmpezarPase()
    {
        pase.Play();
    }

    public void PararPase()
    {
        pase.Pause();
    }

    public void EmpezarErrado()
    {
        errado.Play();
    }

    public void PararErrado()
    {
        errado.Pause();
    }
}
