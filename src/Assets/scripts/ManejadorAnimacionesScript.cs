/*
 * Drives a group of AnimacionesScript layers as one figure: either a single ball layer or five
 * clothing and face layers. Start picks colors from VariablesGlobalesScript for the player or an
 * enemy, sends color and direction to the layers, and copies the timing and loop settings. Update
 * then compares inspector fields and the global pause flag against the last values each frame and
 * forwards only the changes to every layer.
 */
using System;
using UnityEngine;

public class ManejadorAnimacionesScript : MonoBehaviour
{
    private bool pausaGlobal;
    public float tiempoEntreEstados = 12f;
    public int colorChimpun, colorPolo, colorShort, colorPelo, colorCara, colorPelota, direccion;
    public AnimacionesScript[] animacionesGeneral;
    public bool bucle;
    public int direccionNueva;
    public bool resetear;
    private bool bucleAnterior;
    public bool jugador, pelota;

    // Use this for initialization
    void Start () {
        if (jugador)
        {
            colorPolo = VariablesGlobalesScript.colorPoloJugador;
            colorShort = VariablesGlobalesScript.colorShortJugador;
            colorPelo = VariablesGlobalesScript.colorPeloJugador;
            colorChimpun = VariablesGlobalesScript.colorChimpunJugador;
        }
        else
        {
            colorPolo = VariablesGlobalesScript.colorPoloEnemigo;
            colorShort = VariablesGlobalesScript.colorShortEnemigo;
            colorPelo = VariablesGlobalesScript.colorPeloEnemigo;
            // Random.Range with int arguments excludes the upper bound, so the enemy shoe color is
            // 0 to NumChimpunMax minus one.
            colorChimpun = UnityEngine.Random.Range(0, VariablesGlobalesScript.NumChimpunMax);
        }

        // A ball needs only element 0; otherwise the array must hold at least five layers in the
        // order shoe, shirt, shorts, hair, face.
        if (pelota)
        {
            animacionesGeneral[0].cambiarColorDireccion(colorPelota, direccion);
        }
        else
        {
            animacionesGeneral[0].cambiarColorDireccion(colorChimpun, direccion);
            animacionesGeneral[1].cambiarColorDireccion(colorPolo, direccion);
            animacionesGeneral[2].cambiarColorDireccion(colorShort, direccion);
            animacionesGeneral[3].cambiarColorDireccion(colorPelo, direccion);
            animacionesGeneral[4].cambiarColorDireccion(colorCara, direccion);
        }

        for (int i = 0; i < animacionesGeneral.Length; i++)
        {
            animacionesGeneral[i].tiempoEntreEstados = tiempoEntreEstados;
            animacionesGeneral[i].bucle = bucle;
        }
    }
	
	// Update is called once per frame
	void Update () {
		// pausaGlobal starts false, so a pause already set before the first frame is still
		// forwarded here.
		if(pausaGlobal != VariablesGlobalesScript.pausa)
        {
            pausaGlobal = VariablesGlobalesScript.pausa;
            for (int i = 0; i < animacionesGeneral.Length; i++)
            {
                animacionesGeneral[i].pausa = pausaGlobal;
            }
        }

        // Only layer 0 is checked, which relies on Start and this loop keeping every layer's value
        // the same.
        if (animacionesGeneral[0].tiempoEntreEstados != tiempoEntreEstados)
        {
            for (int i = 0; i < animacionesGeneral.Length; i++)
            {
                animacionesGeneral[i].tiempoEntreEstados = tiempoEntreEstados;
            }
        }

        if (direccion != direccionNueva)
        {
            bool rotado = false;

            // Only direction 4 is sent with rotado true; every other new direction is sent
            // unrotated.
            if(direccionNueva == 4)
            {
                rotado = true;
            }

            direccion = direccionNueva;
            for (int i = 0; i < animacionesGeneral.Length; i++)
            {
                animacionesGeneral[i].cambiarDireccion(direccion, rotado);
            }
        }

        if(resetear)
        {
            for (int i = 0; i < animacionesGeneral.Length; i++)
            {
                animacionesGeneral[i].resetear = resetear;
            }
            // Clearing the flag makes reset a one-shot request: layers receive true once, not on
            // every frame.
            resetear = false;
        }

        if(bucleAnterior != bucle)
        {
            for (int i = 0; i < animacionesGeneral.Length; i++)
            {
                animacionesGeneral[i].bucle = bucle;
            }
            bucleAnterior = bucle;
        }
	}

    public void DetenerAnimacion(bool detener)
    {
        // Applies immediately to every layer rather than waiting for the next Update.
        for (int i = 0; i < animacionesGeneral.Length; i++)
        {
            animacionesGeneral[i].seDetuvo = detener;
        }
    }
}
