using UnityEngine;

public class CursorScript : MonoBehaviour {

	//puntos importantes
	private Transform cursor;
	private bool pausa;
	public bool iniciar;
	private float velocidadBalon = 5;
	
	//velocidad cursor
	public float velocidadCursor;
	
	//areas
	public BoxCollider2D areaToque;
	public BoxCollider2D areaVerde1;
	public BoxCollider2D areaVerde2;
	public BoxCollider2D areaRojoArquero;
	public BoxCollider2D areaRojoFuera1;
	public BoxCollider2D areaRojoFuera2;
	
	//referencias a animaciones y sprites
	public ManejadorAnimacionesScript animacionJugadorParado;
	public ManejadorAnimacionesScript animacionBalonParado;

	//padre del cursor
	public Transform objetosDelCursor;
	
	//cuando ya se hizo el disparo al arco
	private bool disparoAlArco;
	
	//variable para revisar si se metio el gol
	private bool golAnotado;
	
	//posicion de la pelota
	private Vector2 posicionCursor;
	
	//arco y portero
	public Transform arco;
	public ArqueroScript arquero;
	
	//panel de resultados
	public ManejadorPanelesScript paneles;
	private float tiempoDeEspera = 2;
	private bool esperarPanelSalida;
	private float tiempoTranscurrido;
	
	//animaciones de gol datos o perdio
	public RectTransform animacionGol;
	public RectTransform animacionFallo;
	public RectTransform animacionDribli;
	public Transform dedo;
	
	//salio el balon afuera del arco
	private bool revisarLlegoPunto = true;
	private bool llegoPuntoFueraIzq;
	private bool llegoPuntoFueraDer;
	
	//regalo del spot
	private bool consiguioRegalo;
	public BoxCollider2D regalo1;
	public BoxCollider2D regalo2;
	
	//referencia a la ia
	public IAScript IA;
	
	//espera de la animacion de finde nivel
	private bool esperarAnimacionDribli;
	private float tiempoTranscurridoAnimacion;
	private float tiempoEsperaAnimacion = 1.5f;
	
	//referencia a los audio fxs
	public ManejadorAudiosScript audios;

	// Use this for initialization
	void Start () {
		cursor = this.transform;
		

		//setear la velocidad del cursor de acuerdo al nivel
		if(VariablesGlobalesScript.nivel >=0) velocidadCursor = VariablesGlobalesScript.velocidadCursor0; 
		if(VariablesGlobalesScript.nivel >=1) velocidadCursor = VariablesGlobalesScript.velocidadCursor1;
		if(VariablesGlobalesScript.nivel >=4) velocidadCursor = VariablesGlobalesScript.velocidadCursor2;
		if(VariablesGlobalesScript.nivel >=5) velocidadCursor = VariablesGlobalesScript.velocidadCursor3;
		if(VariablesGlobalesScript.nivel >=7) velocidadCursor = VariablesGlobalesScript.velocidadCursor4;
		
		//mostrar o no el dedo
		if(VariablesGlobalesScript.mostrarDedo) dedo.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

		pausa = VariablesGlobalesScript.pausa;

		//si el juego no esta en pausa
		if(!pausa && iniciar)
		{
			//mover el cursor horizontalmente
			cursor.position = new Vector3(cursor.position.x + (velocidadCursor * Time.deltaTime), cursor.position.y , 0);
			
			// Taking the absolute value forces the direction away from the edge, so the cursor
			// can't stay stuck flipping while it is past a limit.
			if(cursor.position.x >= 0.1f)
			{
				velocidadCursor = Mathf.Abs(velocidadCursor) * -1;
			}
			if(cursor.position.x <= -7.1f)
			{
				velocidadCursor = Mathf.Abs(velocidadCursor) * 1;
			}
		}
		
		//revisa si se le disparo al arco
		if(disparoAlArco)
		{
			//animar el balon
			animacionBalonParado.transform.position = Vector2.Lerp(animacionBalonParado.transform.position, posicionCursor, Time.deltaTime * velocidadBalon);
			
			// Lerp only approaches the target and never lands on it exactly, so arrival counts
			// once both coordinates match when rounded to two decimals.
			if(animacionBalonParado.transform.position.y.ToString("0.00") == posicionCursor.y.ToString("0.00") && animacionBalonParado.transform.position.x.ToString("0.00") == posicionCursor.x.ToString("0.00"))
			{	
				
				
				// The first arrival shows the result and may move the target past the post; the
				// later arrival, with this flag cleared, ends the shot.
				if(revisarLlegoPunto)
				{
						VariablesGlobalesScript.mostrarDedo = false;
					
					// For a miss wide, the ball keeps travelling 3 units sideways and 3 down from
					// where the cursor stopped.
					if(llegoPuntoFueraDer && !golAnotado) posicionCursor = new Vector2(cursor.position.x + 3, cursor.position.y - 3);
					if(llegoPuntoFueraIzq && !golAnotado) posicionCursor = new Vector2(cursor.position.x - 3, cursor.position.y - 3);
					
					
					animacionBalonParado.resetear = true;
					animacionBalonParado.bucle = false;
					esperarPanelSalida = true;
					
					//decidir que mostrar si gol o perdio
					if(golAnotado)
					{
						animacionGol.gameObject.SetActive(true);
						audios.EmpezarGol();
						IA.FinalNivelExito();
					}
					else
					{
						animacionFallo.gameObject.SetActive(true);
						audios.EmpezarNoGol();
						IA.FinalNivelFracasoRepetir();
					}
					
					revisarLlegoPunto = false;
				}
				else
				{
					disparoAlArco = false;
				}
			}
		}
		
		//revisar si se debe aparecer el panel siguiente
		if(esperarPanelSalida)
		{
			if(controlarTiempo())
			{
				paneles.AbrirPnlInicio();
				if(golAnotado) 
				{
					if(consiguioRegalo)
					{
						paneles.AbrirAdGrande(4);
					}
					else
					{
						paneles.AbrirAdGrande(1);
					}
				}
				else
				{
					if(!VariablesGlobalesScript.vioVideoAds)
					{
						paneles.AbrirAdGrande(2);
					}
					else
					{
						paneles.AbrirAdGrande(3);
					}
				}
			}
		}
		else
		{
			//revisar si se presiono el area para tirar al arco
			RevisarToqueObjeto();
		}
		
		//si el jugador perdio la bola porque hubo un choque con los enemigos
		if(VariablesGlobalesScript.jugadorPerdioBalon)
		{
			audios.EmpezarNoGol();
			animacionDribli.gameObject.SetActive(true);
			esperarAnimacionDribli = true;
			
			// Pausing stops the cursor from moving; the flag is cleared so this block runs once
			// per lost ball.
			VariablesGlobalesScript.pausa = true;
			VariablesGlobalesScript.jugadorPerdioBalon = false;
		}
		
		//esperar la animacion de dribli para mostrar el panel de repetir
		if(esperarAnimacionDribli)
		{
			tiempoTranscurridoAnimacion += Time.deltaTime;
			
			if(tiempoTranscurridoAnimacion >= tiempoEsperaAnimacion)
			{
				// Raising the limit lets the panels open only once even though the timer keeps
				// counting.
				tiempoEsperaAnimacion = 40000;
				esperarAnimacionDribli = false;
			
				paneles.AbrirPnlInicio();
				if(!VariablesGlobalesScript.vioVideoAds)
				{
					IA.FinalNivelFracasoRepetir();
					paneles.AbrirAdGrande(2);
				}
				else
				{
					paneles.AbrirAdGrande(3);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Fires the shot when a finished touch lands in the touch area, then sorts the cursor position
	/// into goal, miss or gift.
	/// </summary>
	private void RevisarToqueObjeto()
	{
		bool disparoPermitido = true;		//para revisar si ya se disparo

		//revisar si hubo un toque en el area
		bool toque = false;
		int toquesContados = 0;
		//cantidad de dedos presionados o toques de pantalla
		
		//el juego solo registra el toque cuando se levanta el dedo
		foreach (Touch touch in Input.touches) 
		{
			if(touch.phase == TouchPhase.Ended) toquesContados++;
		}
		
		//revisar si se presiono el area
		if(toquesContados > 0)
		{
			// Every current touch is tested, not only the ended ones, and toque keeps the result
			// of the last touch in the list.
			foreach (Touch toquePantalla in Input.touches) 
			{
				Vector3 puntoMundo = Camera.main.ScreenToWorldPoint(toquePantalla.position);
				Vector2 puntoToque = new Vector2(puntoMundo.x, puntoMundo.y);			
			
				toque = areaToque.OverlapPoint(puntoToque);
			}
		}
		
		// This holds only while iniciar is true.
		if(toque && iniciar == disparoPermitido )
		{
			
			//empezar los efectos de sonido
			audios.EmpezarTiro();
			
			// A speed of 0 stops the cursor where it is, and the ball's target is read from that
			// position.
			velocidadCursor = 0;
			animacionJugadorParado.resetear = true;//reseter la animacion loca del jugador
			animacionBalonParado.resetear = true;
			animacionBalonParado.bucle = true;
			
			posicionCursor = new Vector2(cursor.position.x, cursor.position.y);
			
			//revisar si se consiguio el regaol
			bool regaloV1 = regalo1.OverlapPoint(posicionCursor);
			bool regaloV2 = regalo2.OverlapPoint(posicionCursor);
			
			//variables de areas de juego
			bool Verde1 = areaVerde1.OverlapPoint(posicionCursor);
			bool Verde2 = areaVerde2.OverlapPoint(posicionCursor);
			bool RojoArquero = areaRojoArquero.OverlapPoint(posicionCursor);
			bool RojoFuera1 = areaRojoFuera1.OverlapPoint(posicionCursor);
			bool RojoFuera2 = areaRojoFuera2.OverlapPoint(posicionCursor);			
			
			//variable para el lerp
			posicionCursor = new Vector2(cursor.position.x, cursor.position.y);
			
			//revisar areas ROJAS
			//la pelota salio afuera del arco
			if(RojoFuera2){ golAnotado = false; llegoPuntoFueraDer = true;}
			if(RojoFuera1){ golAnotado = false; llegoPuntoFueraIzq = true;}
			
			//revisar que la pelota no se vaya al techo
			if(RojoArquero)
			{
				// A shot at the keeper's area aims 0.5 units higher than the cursor and always
				// counts as a miss.
				posicionCursor = new Vector2(cursor.position.x, cursor.position.y + 0.5f);
				golAnotado = false;
			}
			
			//revisar areas verdes
			if(Verde2 || Verde1)
			{
				golAnotado = true;
				if (regaloV1 || regaloV2)
				{
					consiguioRegalo = true;
				}
				posicionCursor = new Vector2(cursor.position.x, cursor.position.y);
			}
			
			//cambiar la layer, esto pertence al dibujo del balon
			GetComponent<SpriteRenderer>().sortingLayerName = "EnemigoDespues";
			
			//cambiar la direccion de la ia portero
			if(posicionCursor.x < arquero.transform.position.x)
			{
				arquero.derecha = false;
			}
			else
			{
				arquero.derecha = true;
			}
			
			arquero.iniciar = true;
			disparoAlArco = true;
			
			objetosDelCursor.gameObject.SetActive(false);
		}
	}
	
	private bool controlarTiempo()
	{
		bool revisarTiempo = false;
		tiempoTranscurrido += Time.deltaTime;
		
		if(tiempoTranscurrido >= tiempoDeEspera)
		{
			revisarTiempo = true;
			// The timer keeps accumulating, so raising the limit to a huge value makes this return
			// true only once, after the first 2 seconds.
			tiempoDeEspera = 4000000f;
		}
		return revisarTiempo;
	}
}
