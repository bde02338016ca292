/*
 * Each frame, shows three static strings from VariablesGlobalesScript in three assigned UI Text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Temporal : MonoBehaviour {
    public Text Ban;
    public Text Med;
    public Text Int;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
         // Unassigned Text fields throw here every frame.
         Ban.text =  VariablesGlobalesScript.textoBanner;
         Med.text = VariablesGlobalesScript.textoMedio;
         Int.text =  VariablesGlobalesScript.textoInteres;
	}
}
