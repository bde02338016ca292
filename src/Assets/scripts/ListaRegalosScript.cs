/*
 * Runs a three-pick gift draw. Start picks two candidate gifts and a luck value, and each
 * elegirRegalo call opens one box showing one of those two. Picks are counted and recorded in
 * VariablesGlobalesScript. On the third pick the item is won only if all three picks match; its
 * code is then added to codigosItemGanados and saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ListaRegalosScript : MonoBehaviour
{
    public RegalosScript[] regalos;
    public Image[] regalosEnCajaAbierta;
    public RectTransform[] regalosEnCajaCerrada;

    public int regaloElegido;
    public float porcentajeSuerte;

    private int regalo1;
    private int regalo2;

    public RectTransform inicioPanelRegalos;
    public RectTransform animacionExito;
    public RectTransform animacionFracaso;

    // Use this for initialization
    void Start () {
        porcentajeSuerte = VariablesGlobalesScript.porcentajeSuerte;
        regalo1 = Random.Range(0, regalos.Length);

        if(regalos.Length > VariablesGlobalesScript.codigosItemGanados.Count)
        {
            while (VariablesGlobalesScript.codigosItemGanados.Contains(regalo1.ToString()))
            {
                regalo1 = Random.Range(0, regalos.Length);
            }

            regalo2 = regalo1;

            // If exactly one unwon gift remains, regalo2 stays equal to regalo1, so every pick
            // shows that gift and the third pick always wins.
            if (regalos.Length != (VariablesGlobalesScript.codigosItemGanados.Count + 1))
            {
                while (regalo2 == regalo1)
                {
                    regalo2 = Random.Range(0, regalos.Length);
                    while (VariablesGlobalesScript.codigosItemGanados.Contains(regalo2.ToString()))
                    {
                        regalo2 = Random.Range(0, regalos.Length);
                    }
                }
            }

        }
        else
        {
            // Every gift already counts as won, so both candidates are the same random gift and
            // the picks always match.
            regalo1 = Random.Range(0, regalos.Length);
            regalo2 = regalo1;
        }

        // Primera vez
        if (VariablesGlobalesScript.primeraVez)
        {
            // On the first visit, luck 0 sends every pick to regalo1 (see elegirRegalo), so the
            // three picks match. Later visits use 0.5, which replaces the value read from the
            // globals.
            porcentajeSuerte = 0.0f;
            VariablesGlobalesScript.GuardarRegalosPrimeraVez();
            VariablesGlobalesScript.primeraVez = false;
        }
        else
        {
            porcentajeSuerte = 0.5f;
        }
    }

    public void elegirRegalo(int cajaRegalo)
    {
        if (VariablesGlobalesScript.numRegalosPresionados < VariablesGlobalesScript.maxNumRegalosPresionados)
        {
            // The integer Random.Range excludes its upper bound, so numProb runs from 1 to 10.
            // With luck 0.5 the threshold is 5: rolls 6 to 10 give regalo1 and rolls 1 to 5 give
            // regalo2. With luck 0, every roll gives regalo1.
            float probabilidad = 10 * porcentajeSuerte;
            int numProb = Random.Range(1, 11);

            if (numProb > probabilidad)
            {
                regaloElegido = regalo1;
            }
            else
            {
                regaloElegido = regalo2;
            }

            // Finds the sprite by comparing each gift's codigo with the chosen value.
            for (int i = 0; i < regalos.Length; i++)
            {
                if (regalos[i].codigo == regaloElegido)
                {
                    regalosEnCajaAbierta[cajaRegalo].sprite = regalos[i].item;
                }
            }

            // Swaps the closed box for the open one; the object switched on is the parent of the
            // open box's Image.
            regalosEnCajaCerrada[cajaRegalo].gameObject.SetActive(false);
            regalosEnCajaAbierta[cajaRegalo].transform.parent.gameObject.SetActive(true);
            VariablesGlobalesScript.numRegalosPresionados += 1;

            if (VariablesGlobalesScript.numRegalosPresionados == 1)
            {
                VariablesGlobalesScript.regaloElegido1 = regaloElegido;
            }

            if (VariablesGlobalesScript.numRegalosPresionados == 2)
            {
                VariablesGlobalesScript.regaloElegido2 = regaloElegido;
            }

            if (VariablesGlobalesScript.numRegalosPresionados == 3)
            {
                VariablesGlobalesScript.regaloElegido3 = regaloElegido;
                if (VariablesGlobalesScript.regaloElegido1 == VariablesGlobalesScript.regaloElegido2 & VariablesGlobalesScript.regaloElegido2 == VariablesGlobalesScript.regaloElegido3)
                {
                    animacionExito.gameObject.SetActive(true);

                    VariablesGlobalesScript.codigosItemGanados.Add(VariablesGlobalesScript.regaloElegido1.ToString());

                    VariablesGlobalesScript.GuardarDatosItems();

                }
                else
                {
                    animacionFracaso.gameObject.SetActive(true);
                }

                // The start panel is hidden after the third pick, whether it was a win or a loss.
                inicioPanelRegalos.gameObject.SetActive(false);
            }
        }
    }
}
