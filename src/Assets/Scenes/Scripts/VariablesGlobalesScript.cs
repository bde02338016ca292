/*
 * Holds game state in static fields shared by every script and saves part of it to PlayerPrefs.
 * Awake loads the high score, the owned item codes and the equipped colours and codes, writing
 * defaults for any missing key, and keeps this object across scene loads. Numbers are saved as
 * comma-separated text, with each value n written as n*codigoEncrip1+codigoEncrip2. FigurarNumeros
 * reverses that encoding and drops entries that don't fit it. The NamCrap and NamBrut keys only
 * record presence.
 */
using UnityEngine;
using System.Collections.Generic;

public class VariablesGlobalesScript : MonoBehaviour {

	public static bool pausa;
	public static bool jugadorPerdioBalon;

	public static bool juegoTeclado=true;
	public static float velocidadEnemigos=1f;
	
	public static int colorPeloJugador;
	public static int colorPoloJugador;
	public static int colorChimpunJugador;
	public static int colorPeloEnemigo;
	public static int colorShortEnemigo;
	public static int colorPoloEnemigo;
	public static int colorChimpunEnemigo;
	public static int colorShortJugador=1;

	public static int enemigosDestruidos;
	
	public static int pasesDados;
	public static int puntajeActual;
	public static int puntajeMasAlto;
	
	//Tiendas
	public static List<string> codigosItemGanados;
	public static int NumPeloMax=10;
	public static int NumPoloMax=7;
	public static int NumShortMax=7;
	public static int NumChimpunMax=7;
	
	//Ropa Usando
	public static int colorPeloUsando;
	public static int colorPoloUsando;
	public static int colorShortUsando;
	public static int colorChimpunUsando;
	
	//Código del item usándolo
	public static int codigoPeloUsando;
	public static int codigoPoloUsando;
	public static int codigoShortUsando;
	public static int codigoChimpunUsando;

	//Regalos
	public static float porcentajeSuerte=.5f;
	public static float maxNumRegalosPresionados=3;
	public static float numRegalosPresionados;

	public static int regaloElegido1;
	public static int regaloElegido2;
	public static int regaloElegido3;

	//Velocidad Peloto
	public static int velocidadCursor0=5;
	public static int velocidadCursor1=7;
	public static int velocidadCursor2=10;
	public static int velocidadCursor3=15;
	public static int velocidadCursor4=20;

	//Codificacion de los datos guardados
	public static float codigoEncrip1=15f;
	public static int codigoEncrip2=13;

	//Niveles
	public static int nivel;

	//VariablesAds
	public static bool primeraVez; //Si es la primera vez en jugar
	public static bool vioAdsConExito;
	public static bool opcionVerAds;
	public static bool vioVideoAds;
	public static bool abrirPNLInicio=true;
	public static bool mostrarDedo=true;
	public static string tiempoRestante;
	public static int vecesPerdidas;

	public static bool encendioBannersAdmob;

	//MensajesError
	public static string fallaVideo;
	public static string textoBanner;
	public static string textoMedio;
	public static string textoInteres;

	void Awake () {	
		// Reads the NamBrut key on every Awake, so once GuardarRegalosPrimeraVez has run, the next
		// Awake yields false.
		primeraVez=RegalosPrimeraVez();
		// Keeps this object alive across scene loads; the static fields outlive scenes either way.
		DontDestroyOnLoad(this);
		codigosItemGanados=new List<string>();

		//Cargar puntaje máximo 
		string guardadoPuntajeMasAlto=PlayerPrefs.GetString("NamTrap");
		// A missing key comes back empty. The default is stored as a raw "0", which doesn't
		// decode: (0-13)%15 is -13, so the array is empty and the else branch again gives 0.
		if(guardadoPuntajeMasAlto==string.Empty){
			PlayerPrefs.SetString("NamTrap", "0");
			puntajeMasAlto=0;
		}
		else{
			int[] puntajesGuardados=FigurarNumeros(guardadoPuntajeMasAlto);
			if(puntajesGuardados.Length>0){
				puntajeMasAlto=puntajesGuardados[0];
			}
			else{
				puntajeMasAlto=0;
			}
		}

		//Recuperar items ganados
		string guardadoItemsGanados=PlayerPrefs.GetString("NamCat");
		if(guardadoItemsGanados.Length>0){
			int[] itemsGanados=FigurarNumeros(guardadoItemsGanados);
			for(int i=0; i<itemsGanados.Length; i++){
				codigosItemGanados.Add(itemsGanados[i].ToString());
			}
		}
		else{
			// These default owned codes match the default equipped codes set below, and they are
			// saved in encoded form straight away.
			codigosItemGanados.Add("0");
			codigosItemGanados.Add("10");
			codigosItemGanados.Add("17");
			codigosItemGanados.Add("24");
			GuardarDatosItems();
		}

		//Recuperar Items Usando (colores)
		string guardadoItemsUsando=PlayerPrefs.GetString("NamBad");
		if(guardadoItemsUsando.Length>0){
			int[] itemsUsando=FigurarNumeros(guardadoItemsUsando);
				// Entries are read by position in Pelo, Polo, Short, Chimpun order, the same order
				// that GuardarDatosItemsUsando writes.
				colorPeloUsando=itemsUsando[0];
				colorPoloUsando=itemsUsando[1];
				colorShortUsando=itemsUsando[2];
				colorChimpunUsando=itemsUsando[3];
		}
		else{
			colorPeloUsando=0;
			colorPoloUsando=0;
			colorShortUsando=0;
			colorChimpunUsando=0;
			GuardarDatosItemsUsando();
		}
		
		//Recuperar codigo de Items Usando
		string guardadoCodigosItemsUsando=PlayerPrefs.GetString("NamGood");
		if(guardadoCodigosItemsUsando.Length>0){
			int[] codigoItemsUsando=FigurarNumeros(guardadoCodigosItemsUsando);
				codigoPeloUsando=codigoItemsUsando[0];
				codigoPoloUsando=codigoItemsUsando[1];
				codigoShortUsando=codigoItemsUsando[2];
				codigoChimpunUsando=codigoItemsUsando[3];
		}
		else{
			codigoPeloUsando=0;
			codigoPoloUsando=10;
			codigoShortUsando=17;
			codigoChimpunUsando=24;
			GuardarCodigosItemsUsando();
		}
	}

	/// <summary>
	/// Splits on commas, parses each part, and keeps (n-13)/15 only where n-13 divides evenly by
	/// 15. For "163,170": 163 gives 150/15 = 10, which is kept; 170 leaves 157%15 = 7, so it is
	/// dropped; the result is [10]. Mathf.Abs makes each kept value non-negative.
	/// </summary>
	int[] FigurarNumeros(string frase){
		string[] partes=frase.Split(new string[]{","}, System.StringSplitOptions.None);
		int[] numeros=new int[partes.Length];
		List<int> resultado=new List<int>();
		for(int i=0; i<partes.Length; i++){
			numeros[i]=int.Parse(partes[i]);
		}
		for(int i=0; i<numeros.Length; i++){
			float residuo=(numeros[i]-codigoEncrip2)%codigoEncrip1;
			int valor=(int)Mathf.Abs((numeros[i]-codigoEncrip2)/codigoEncrip1);
			if(residuo==0){
				resultado.Add(valor);
			}
		}
		return resultado.ToArray();
	}

	/// <summary>
	/// Encodes a copy made by ToArray, so the list keeps the plain codes. Values are joined by
	/// commas with no separator before the first one.
	/// </summary>
	public static void GuardarDatosItems(){
		string[] codigosAGuardar=codigosItemGanados.ToArray();
		string items=string.Empty;
		for(int i=0; i<codigosAGuardar.Length; i++){
			codigosAGuardar[i]=(int.Parse(codigosAGuardar[i])*codigoEncrip1+codigoEncrip2).ToString();
			if(i==0){
				items+=codigosAGuardar[i];
			}
			else{
				items+="," + codigosAGuardar[i];
			}
		}
		PlayerPrefs.SetString("NamCat", items);
	}
	
	/// <summary>
	/// Uses the same encoding for the four equipped colours, in the fixed order that Awake reads
	/// back.
	/// </summary>
	public static void GuardarDatosItemsUsando(){
		string[] itemsAGuardar= {
			colorPeloUsando.ToString(), colorPoloUsando.ToString(), colorShortUsando.ToString(), 
			colorChimpunUsando.ToString()
		};
		string items=string.Empty;
		for(int i=0; i<itemsAGuardar.Length; i++){
			itemsAGuardar[i]=(int.Parse(itemsAGuardar[i])*codigoEncrip1+codigoEncrip2).ToString();
			if(i==0){
				items+=itemsAGuardar[i];
			}
			else{
				items+="," + itemsAGuardar[i];
			}
		}
		PlayerPrefs.SetString("NamBad", items);
	}

	/// <summary>
	/// Same as above for the equipped item codes, stored under NamGood.
	/// </summary>
	public static void GuardarCodigosItemsUsando(){
		string[] itemsAGuardar= {
			codigoPeloUsando.ToString(), codigoPoloUsando.ToString(), codigoShortUsando.ToString(), 
			codigoChimpunUsando.ToString()
		};
		string items=string.Empty;
		for(int i=0; i<itemsAGuardar.Length; i++){
			itemsAGuardar[i]=(int.Parse(itemsAGuardar[i])*codigoEncrip1+codigoEncrip2).ToString();
			if(i==0){
				items+=itemsAGuardar[i];
			}
			else{
				items+="," + itemsAGuardar[i];
			}
		}
		PlayerPrefs.SetString("NamGood", items);
	}
	
	/// <summary>
	/// Saves only a new record, capped at 9999 first, so the largest stored value is 9999*15+13 =
	/// 149998. For example, 245 over a record of 100 is stored as "3688".
	/// </summary>
	public static void GuardarPuntajeMasAlto(){
		string puntaje="0";
		if(puntajeActual>puntajeMasAlto){
			if(puntajeActual>9999){
				puntajeActual=9999;
			}
			puntajeMasAlto=puntajeActual;
			puntaje=(puntajeActual*codigoEncrip1+codigoEncrip2).ToString();
			PlayerPrefs.SetString("NamTrap", puntaje);
		}
	}
	
	/// <summary>
	/// Returns true as soon as any text is stored under NamCrap; the value itself is never checked.
	/// </summary>
	public static bool RateoGuardado(){
		bool rateo=true;
		string guardado=PlayerPrefs.GetString("NamCrap");
		if(guardado==string.Empty){
			rateo=false;
		}
		return rateo;
	}

	/// <summary>
	/// Returns true only while NamBrut is empty.
	/// </summary>
	public static bool RegalosPrimeraVez(){
		bool val=false;
		string guardado=PlayerPrefs.GetString("NamBrut");
		if(guardado==string.Empty){
			val=true;
		}
		return val;
	}

	public static void GuardarRegalosPrimeraVez(){
		PlayerPrefs.SetString("NamBrut", "1,2,3,4,5,6");
	}
	
	public static void GuardarRateo(){
		// Stored in the same encoded form as the other values, though RateoGuardado only checks
		// that it exists.
		string guardado=(213*codigoEncrip1+codigoEncrip2).ToString();
		PlayerPrefs.SetString("NamCrap", guardado);
	}

}
