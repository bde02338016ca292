/*
 * Shows the gift items of one chosen type in a reel of buttons and lets the player equip them.
 * ElegirTipoRegaloelegido stores the type and rebuilds the reel, filling slots in order from
 * matching RegalosScript entries. LlenarBotones tints each slot from the global owned list and the
 * four equipped codes. CambiarItemUsado writes the pressed item into the equipped globals, then
 * recolours.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReelScript : MonoBehaviour {

	public RegalosScript[] regalosTodos;
	public Image[] botonesImagenesItems;
	public ReelBotonItemsScript[] botonesItems;
	int codigoTipoRegaloElegido;
	
	void Start () {
	}
	
	void DistribuirItemsEnReel(){
		int contItem=0;
		//Quitar las imagenes de todos los botones
		for(int i=0; i<botonesImagenesItems.Length; i++){
			// Images sit on children of the buttons, so their parents, reached through
			// transform.parent, carry the ReelBotonItemsScript.
			botonesImagenesItems[i].sprite=null;
		}
		
		//Inicializar los codigos de los botones
		for(int i=0; i<botonesItems.Length; i++){
			// Every button is reset, hidden and made non-interactable. Only a matching gift shows
			// it again, and only an owned code makes it clickable.
			botonesImagenesItems[i].transform.parent.GetComponent<ReelBotonItemsScript>().codigoItem=0;
			botonesImagenesItems[i].transform.parent.GetComponent<ReelBotonItemsScript>().codigoTipoItem=0;
			botonesImagenesItems[i].transform.parent.GetComponent<ReelBotonItemsScript>().color=0;
			botonesItems[i].GetComponent<Button>().interactable=false;
			botonesItems[i].gameObject.SetActive(false);
		}
		
		//Activar los necesarios y cambiar color
		for(int i=0; i<regalosTodos.Length; i++){
			// Slots fill in the order of regalosTodos. With gifts of types 1, 2, 1 and type 1
			// chosen, slot 0 gets the first gift and slot 1 gets the third.
			if(regalosTodos[i].tipo==codigoTipoRegaloElegido){
				botonesImagenesItems[contItem].sprite=regalosTodos[i].item;
				botonesImagenesItems[contItem].transform.parent.gameObject.SetActive(true);
				botonesImagenesItems[contItem].transform.parent.GetComponent<ReelBotonItemsScript>().codigoItem=regalosTodos[i].codigo;
				botonesImagenesItems[contItem].transform.parent.GetComponent<ReelBotonItemsScript>().codigoTipoItem=regalosTodos[i].tipo;
				botonesImagenesItems[contItem].transform.parent.GetComponent<ReelBotonItemsScript>().color=regalosTodos[i].color;
				botonesImagenesItems[contItem].transform.parent.gameObject.SetActive(true);
				contItem++;
			}
		}
		LlenarBotones();
	}
	
	void LlenarBotones(){
		for(int i=0; i<botonesItems.Length; i++){
			// The owned list holds strings, so the int code is converted before the lookup.
			// Unowned items get a clear tint and are not made interactable here.
			if(VariablesGlobalesScript.codigosItemGanados.Contains(botonesItems[i].codigoItem.ToString())){
				botonesItems[i].GetComponent<Image>().color=Color.white;
				botonesItems[i].GetComponent<Button>().interactable=true;
			}
			else{
				botonesItems[i].GetComponent<Image>().color=Color.clear;
			}
		}
		
		// Runs after the owned pass so that gray, for equipped items, overrides white. Reset slots
		// carry code 0, which matches the default equipped Pelo code, but they stay hidden.
		for(int i=0; i<botonesItems.Length; i++){
			if(botonesItems[i].codigoItem==VariablesGlobalesScript.codigoPeloUsando){
				botonesItems[i].GetComponent<Image>().color=Color.gray;
			}
			if(botonesItems[i].codigoItem==VariablesGlobalesScript.codigoPoloUsando){
				botonesItems[i].GetComponent<Image>().color=Color.gray;
			}
			if(botonesItems[i].codigoItem==VariablesGlobalesScript.codigoShortUsando){
				botonesItems[i].GetComponent<Image>().color=Color.gray;
			}
			if(botonesItems[i].codigoItem==VariablesGlobalesScript.codigoChimpunUsando){
				botonesItems[i].GetComponent<Image>().color=Color.gray;
			}
		}
	}

	public void ElegirTipoRegaloelegido(int codigo){
		codigoTipoRegaloElegido=codigo;
		DistribuirItemsEnReel();
	}
	
	/// <summary>
	/// Finds the button by codigoBoton rather than by index. Types 1 to 4 select the Pelo, Polo,
	/// Short or Chimpun globals; any other type changes nothing.
	/// </summary>
	public void CambiarItemUsado(int codigoBoton){
		ReelBotonItemsScript botonPresionado = null;
		for(int i=0; i<botonesItems.Length; i++){
			if(botonesItems[i].codigoBoton==codigoBoton){
				botonPresionado=botonesItems[i];		
				botonesItems[i].GetComponent<Image>().color=Color.gray;

			}
		}
		if(botonPresionado.codigoTipoItem==1){
			VariablesGlobalesScript.colorPeloUsando=botonPresionado.color;
			VariablesGlobalesScript.codigoPeloUsando=botonPresionado.codigoItem;
		}
		if(botonPresionado.codigoTipoItem==2){
			VariablesGlobalesScript.colorPoloUsando=botonPresionado.color;
			VariablesGlobalesScript.codigoPoloUsando=botonPresionado.codigoItem;
		}
		if(botonPresionado.codigoTipoItem==3){
			VariablesGlobalesScript.colorShortUsando=botonPresionado.color;
			VariablesGlobalesScript.codigoShortUsando=botonPresionado.codigoItem;
		}
		if(botonPresionado.codigoTipoItem==4){
			VariablesGlobalesScript.colorChimpunUsando=botonPresionado.color;
			VariablesGlobalesScript.codigoChimpunUsando=botonPresionado.codigoItem;
		}
		// Recolouring turns the item previously equipped in that type back to white, since only
		// the four current codes get gray.
		LlenarBotones();
	}
}
