/*
 * Builds every game scene's object tree in code. Small helpers create GameObjects under a parent,
 * add components and fill in their public fields, and hook each button's click to script methods.
 * Registrar hands the four scene builders to Motor under the names Program loads them by, and each
 * builder starts with a camera. EscenaJuego connects the shared scripts (panel manager, button
 * manager, IA, audio) to each other and records panels by name so the rows of textosIdioma can
 * attach their texts last. Body-part sprite arrays are cached across scenes, and nivelTemp must be
 * set before Temp is built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Las escenas del juego construidas en codigo, como las tendria Unity: objetos, padres, scripts con los
// valores de sus campos y los botones enlazados. Los dibujos faltan: son sprites en blanco con nombre.
public static class Escenas {

	/// <summary>
	/// Read only while Temp is being built. Program sets it from its second argument before loading
	/// the first scene.
	/// </summary>
	public static int nivelTemp;
	/// <summary>
	/// Keyed by part name only. The color count given on the first request fixes the array size, so
	/// a later request with a different count still gets the first array.
	/// </summary>
	static readonly Dictionary<string, Sprite[]> dibujosPartes = new Dictionary<string, Sprite[]>();

	public static void Registrar(){
		// These names are the ones Program passes to Motor.CargarEscena, so this must run before
		// any scene is loaded.
		Motor.RegistrarEscena("Logo", Logo);
		Motor.RegistrarEscena("Menu", Menu);
		Motor.RegistrarEscena("EscenaJuego", EscenaJuego);
		Motor.RegistrarEscena("Temp", Temp);
	}

	// Ayudas para construir

	static GameObject Objeto(string nombre, Transform padre, float x = 0, float y = 0, bool activo = true){
		// SetParent with worldPositionStays false keeps the position local to the parent, and a
		// null parent leaves the object at the root. Activity is set last, so an object made
		// inactive still gets its components added by the caller.
		GameObject go = new GameObject(nombre);
		go.transform.SetParent(padre, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(activo);
		return go;
	}

	static RectTransform Panel(string nombre, Transform padre, bool activo = false){
		// Creating the object with a RectTransform is what makes the cast on return valid. Unlike
		// Objeto, panels default to inactive and keep their position untouched.
		GameObject go = new GameObject(nombre, typeof(RectTransform));
		go.transform.SetParent(padre, false);
		go.SetActive(activo);
		return (RectTransform)go.transform;
	}

	static Text Texto(string nombre, Transform padre, string texto, bool activo = true){
		// Texts default to active, so a Text placed in an inactive panel shows as soon as that
		// panel is shown.
		Text t = Panel(nombre, padre, activo).gameObject.AddComponent<Text>();
		t.text = texto;
		return t;
	}

	static Button Boton(string nombre, Transform padre, params UnityAction[] acciones){
		// Listeners are added in argument order, so a click runs them in that order. For example,
		// Iniciar runs CerrarPnlInicio before CerrarInicioJuego. Buttons are always created
		// active.
		Button b = Panel(nombre, padre, true).gameObject.AddComponent<Button>();
		foreach(UnityAction a in acciones) b.onClick.AddListener(a);
		return b;
	}

	static Sprite Dibujo(string nombre){
		// The sprite carries only a name and no texture, so it identifies which drawing is meant.
		return new Sprite { name = nombre };
	}

	static SpriteRenderer Dibujado(string nombre, Transform padre, float x, float y, string dibujo){
		SpriteRenderer r = Objeto(nombre, padre, x, y).AddComponent<SpriteRenderer>();
		// A null drawing leaves the renderer empty. The speed markers after the first rely on
		// this.
		if(dibujo != null) r.sprite = Dibujo(dibujo);
		return r;
	}

	static BoxCollider2D Area(string nombre, Transform padre, float x, float y, float ancho, float alto, bool trigger = true){
		// Colliders are triggers unless told otherwise. The ball is the only caller here that
		// passes false.
		BoxCollider2D b = Objeto(nombre, padre, x, y).AddComponent<BoxCollider2D>();
		b.size = new Vector2(ancho, alto);
		b.isTrigger = trigger;
		return b;
	}

	static void Camara(){
		// The camera is placed at the root, with no parent.
		Objeto("Main Camera", null).AddComponent<Camera>();
	}

	// Los objetos que viven en todas las escenas
	static void Persistentes(){
		// Only Logo and Temp call this. Menu and EscenaJuego create none of these objects.
		Objeto("VariablesGlobales", null).AddComponent<VariablesGlobalesScript>();
		Objeto("Servicios", null).AddComponent<ServiciosScript>();
		Objeto("AppOdeal", null).AddComponent<AppOdealScript>();
	}

	// Cada parte del cuerpo: dibujos por color, direccion (arriba, lado, abajo) y estado
	static Sprite[] DibujosParte(string parte, int colores){
		// Layout is index = (color * 3 + direction) * 4 + state, which matches the lookup in
		// AnimacionesScript.Dibujar with its default 3 directions and 4 states. For example, index
		// 17 gives color 17/12 = 1, direction 17/4 % 3 + 1 = 2 and state 17 % 4 = 1, so the sprite
		// is named part_color1_dir2_1.
		if(!dibujosPartes.TryGetValue(parte, out Sprite[] dibujos)){
			dibujos = new Sprite[colores * 3 * 4];
			for(int i = 0; i < dibujos.Length; i++)
				dibujos[i] = Dibujo(parte + "_color" + (i / 12) + "_dir" + (i / 4 % 3 + 1) + "_" + (i % 4));
			// Stored so that every body built later shares the same sprite instances for this
			// part.
			dibujosPartes[parte] = dibujos;
		}
		return dibujos;
	}

	static ManejadorAnimacionesScript Cuerpo(string nombre, Transform padre, float x, float y, bool jugador){
		GameObject go = Objeto(nombre, padre, x, y);
		ManejadorAnimacionesScript m = go.AddComponent<ManejadorAnimacionesScript>();
		m.jugador = jugador;
		// Both the current and the pending direction start at 1, so nothing differs to switch on
		// the first frame.
		m.direccion = m.direccionNueva = 1;
		m.bucle = true;
		// The two arrays are parallel, and the face has a single color. The order also fixes the
		// index in animacionesGeneral, which EscenaJuego relies on when it collects the enemy's
		// renderers.
		string[] partes = { "chimpun", "polo", "short", "pelo", "cara" };
		int[] colores = { VariablesGlobalesScript.NumChimpunMax, VariablesGlobalesScript.NumPoloMax, VariablesGlobalesScript.NumShortMax, VariablesGlobalesScript.NumPeloMax, 1 };
		m.animacionesGeneral = new AnimacionesScript[5];
		for(int i = 0; i < 5; i++){
			// Each part sits at the body's origin. It gets its SpriteRenderer before
			// AnimacionesScript, whose drawing code looks that renderer up.
			GameObject parte = Objeto(partes[i], go.transform);
			parte.AddComponent<SpriteRenderer>();
			m.animacionesGeneral[i] = parte.AddComponent<AnimacionesScript>();
			m.animacionesGeneral[i].estados = DibujosParte(partes[i], colores[i]);
		}
		return m;
	}

	/// <summary>
	/// The panel starts inactive. It is returned through out so that each caller stores it straight
	/// into its own field (menu.leaderBoard or p.leaderBoard).
	/// </summary>
	static void LeaderBoard(Transform padre, out RectTransform panel){
		panel = Panel("LeaderBoard", padre);
		LeaderBoardScript lb = panel.gameObject.AddComponent<LeaderBoardScript>();
		panel.gameObject.AddComponent<LeaderBoardPHPScript>();
		lb.LeaderBoard = panel;
		// Login and its nick field are active, so they appear as soon as the LeaderBoard panel is
		// shown.
		lb.login = Panel("Login", panel, true);
		lb.nickUsuario = Panel("Nick", lb.login, true).gameObject.AddComponent<InputField>();
		Boton("Enviar", lb.login, lb.InsertarLeaderBoard);
		// The loading text starts hidden, while the ten name and score rows start active with
		// empty text.
		lb.cargando = Texto("Cargando", panel, "Loading...", false).transform as RectTransform;
		lb.logins = new Text[10];
		lb.puntajes = new Text[10];
		// Rows are named from 1 (Nick1 to Nick10), while the arrays index them from 0.
		for(int i = 0; i < 10; i++){
			lb.logins[i] = Texto("Nick" + (i + 1), panel, "");
			lb.puntajes[i] = Texto("Puntaje" + (i + 1), panel, "");
		}
		Boton("Atras", panel, lb.SalirLeaderBoard);
	}

	// Escenas

	static void Logo(){
		Camara();
		Persistentes();
		GameObject logo = Objeto("Logo", null);
		LogoScript script = logo.AddComponent<LogoScript>();
		// The delay is given in whole units, here 3.
		script.TiempoDelay = 3;
		script.animacionTexto = Objeto("TextoLogo", logo.transform).AddComponent<Animator>();
		script.audioSonido = Objeto("SonidoLogo", logo.transform).AddComponent<AudioSource>();
		// tiempo is left at 0, so EventoAnimacion sends AnimarTexto on its first Update (0 >= 0)
		// and never again.
		EventoAnimacion evento = logo.AddComponent<EventoAnimacion>();
		evento.metodo = "AnimarTexto";
	}

	static void Temp(){
		Camara();
		Persistentes();
		GameObject temp = Objeto("Temp", null);
		// The level is copied at build time. Changing nivelTemp afterwards does not affect this
		// TempScript.
		temp.AddComponent<TempScript>().nuevoNivel = nivelTemp;
		temp.AddComponent<TempEscenaScript>();
	}

	static void Menu(){
		Camara();
		// Panel defaults to inactive, so the canvas must pass true for the menu to be visible at
		// all.
		RectTransform canvas = Panel("Canvas", null, true);
		canvas.gameObject.AddComponent<InicioMenuScript>();
		ManejadorBotoneMenuScript menu = canvas.gameObject.AddComponent<ManejadorBotoneMenuScript>();
		Boton("Jugar", canvas, menu.ComenzarJuego);
		Boton("Salir", canvas, menu.MostrarPanelSalir);
		Boton("Ratear", canvas, menu.RatearJuego);
		Boton("MasJuegos", canvas, menu.MasJuegos);
		Boton("AdJuego", canvas, menu.AbrirAdJuego);
		Boton("Logros", canvas, menu.MostrarLogros);
		Boton("LeaderBoard", canvas, menu.MostrarLeaderBoard);

		// The exit panel starts hidden. Its Si and No buttons live inside it, so they show only
		// together with it.
		menu.panelSalir = Panel("PanelSalir", canvas);
		Texto("Pregunta", menu.panelSalir, "Exit?");
		Boton("Si", menu.panelSalir, menu.SalirJuego);
		Boton("No", menu.panelSalir, menu.EsconderPanelSalir);

		TutorialScript tutorial = canvas.gameObject.AddComponent<TutorialScript>();
		// Both tutorial pages start hidden, and the close button is placed inside vel5. The four
		// texts below are the English defaults that IdiomaMenuScript holds.
		tutorial.vel4 = Panel("Vel4", canvas);
		tutorial.vel5 = Panel("Vel5", canvas);
		Boton("Tutorial", canvas, tutorial.Aparecer);
		Boton("CerrarTutorial", tutorial.vel5, tutorial.Desaparecer);
		IdiomaMenuScript idioma = canvas.gameObject.AddComponent<IdiomaMenuScript>();
		idioma.fallo = Texto("Fallo", tutorial.vel4, "The more you miss ->");
		idioma.masRapido = Texto("MasRapido", tutorial.vel4, "The faster the game goes ->");
		idioma.velocidad = Texto("Velocidad", tutorial.vel4, "speed");
		idioma.tip = Texto("Tip", tutorial.vel5, "Every 3 right passes, the game's speed drops 1 point");

		// The leaderboard is built under the canvas and stored in the menu's field through the out
		// parameter.
		LeaderBoard(canvas, out menu.leaderBoard);

		// The three texts start empty and are children of the Temporal panel.
		Temporal temporal = Panel("Temporal", canvas, true).gameObject.AddComponent<Temporal>();
		temporal.Ban = Texto("Ban", temporal.transform, "");
		temporal.Med = Texto("Med", temporal.transform, "");
		temporal.Int = Texto("Int", temporal.transform, "");
	}

	// Textos de IdiomasScript: campo, panel donde esta y texto en ingles
	static readonly string[] textosIdioma = {
		"regalosChoose|InicioPanelRegalos|Choose 3 Gifts", "regalosOpen|InicioPanelRegalos|Open Gifts",
		"regalosGenial|AnimacionExito|Great!!! :)", "regalosWant|AnimacionExito|Do you want to see your new Item?",
		"regalosUnlucky|AnimacionFracaso|Bad Luck :(",
		"inicioJuegoNext|InicioJuego|Next rival:", "inicioJuegoTap|InicioJuego|Tap to start", "inicioJuegoTapSombra|InicioJuego|Tap to start",
		"continuarJuegoNext|ContinuarJuego|Next rival:", "continuarJuegoTap|ContinuarJuego|Tap to continue",
		"continuarJuegoTapSombra|ContinuarJuego|Tap to continue", "continuarScore|ContinuarJuego|Score:",
		"continuarLevelComplete|ContinuarJuego|Excellent!!!", "continuarJuegoAdsContinue|ContinuarJuegoAds|Continue?",
		"continuarJuegoAdsRate|RateGame|Rate this game to keep running", "continuarJuegoAdsRateSombra|RateGame|Rate this game to keep running",
		"continuarJuegoAdsAds|VideoAds|Watch a short video to keep running", "continuarJuegoAdsAdsSombra|VideoAds|Watch a short video to keep running",
		"finalJuegoUnlucky|FinalJuego|Bad Luck!", "finalJuegoScore|FinalJuego|Best Score:",
		"resultadoAdsFail|FalloAds|Fail", "resultadoAdsFailSombra|FalloAds|Fail",
		"resultadoAdsFailText|FalloAds|The video Ad was not watched", "resultadoAdsFailTextSombra|FalloAds|The video Ad was not watched",
		"resultadoAdsSuccess|ExitoAds|Success!!!", "resultadoAdsSuccessText|ExitoAds|The video Ad was watched",
		"resultadoAdsSuccessTextSombra|ExitoAds|The video Ad was watched",
		"resultadoAdsReasonText|FalloAds|Video finished", "resultadoAdsReasonTextSombra|FalloAds|Video finished",
		"ganadorGanadorPalabra|Ganador|Winner!!!", "ganadorGanadorPalabraSombra|Ganador|Winner!!!",
		"ganadorFelicitacion|Ganador|Congratulations", "ganadorScore|Ganador|Score:",
		"velocidad|HUD|speed", "GoalA|AnimacionGol|A", "GoalASombra|AnimacionGol|A",
		"Missed|AnimacionFallo|Missed", "MissedSombra|AnimacionFallo|Missed",
		"Lost|AnimacionDribli|Ball lost", "LostSombra|AnimacionDribli|Ball lost",
	};

	/// <summary>
	/// Order matters here. Every panel named in textosIdioma must already be in paneles when the
	/// final loop runs, or the dictionary lookup throws KeyNotFoundException.
	/// </summary>
	static void EscenaJuego(){
		Camara();
		// Maps panel names to their RectTransforms. It is filled by Pnl and by the explicit HUD
		// and animation entries.
		var paneles = new Dictionary<string, RectTransform>();
		RectTransform canvas = Panel("Canvas", null, true);
		GameObject objPaneles = Objeto("Paneles", null);
		ManejadorPanelesScript p = objPaneles.AddComponent<ManejadorPanelesScript>();
		ManejadorBotonesScript b = Objeto("Botones", null).AddComponent<ManejadorBotonesScript>();
		IAScript ia = Objeto("IA", null).AddComponent<IAScript>();
		b.ia = ia;

		// Sonidos
		ManejadorAudiosScript audios = Objeto("Audios", null).AddComponent<ManejadorAudiosScript>();
		// Local helper that puts each sound on its own child of Audios.
		AudioSource Sonido(string nombre) => Objeto(nombre, audios.transform).AddComponent<AudioSource>();
		audios.sonidoEstadio = Sonido("SonidoEstadio");
		audios.sonidoEstadio2 = Sonido("SonidoEstadio2");
		audios.gol = Sonido("Gol");
		audios.noGol = Sonido("NoGol");
		audios.cancion = Sonido("Cancion");
		audios.silbato = Sonido("Silbato");
		audios.tiro = Sonido("Tiro");
		audios.pase = Sonido("Pase");
		audios.errado = Sonido("Errado");
		// One audio manager is shared by the panels, the IA and, further down, the cursor.
		p.audios = ia.audios = audios;

		// Cancha: el jugador en su carril con las cuatro barras, el balon y el punto donde lo pierde
		Transform carriles = Objeto("Carriles", null, -3.12f, -2).transform;
		// Bars, ball, player and ball point are children of JugadorBotones. Their coordinates are
		// therefore relative to Carriles at (-3.12, -2).
		ia.jugadorBotones = Objeto("JugadorBotones", carriles).transform;
		// The bars sit 2.55 units up, right, down and left, in that order. That same order indexes
		// textosBarras through objetoBase below.
		Transform[] barras = {
			Dibujado("BarraAmarilla", ia.jugadorBotones, 0, 2.55f, "barra_amarilla").transform,
			Dibujado("BarraRoja", ia.jugadorBotones, 2.55f, 0, "barra_roja").transform,
			Dibujado("BarraAzul", ia.jugadorBotones, 0, -2.55f, "barra_azul").transform,
			Dibujado("BarraVerde", ia.jugadorBotones, -2.55f, 0, "barra_verde").transform,
		};
		// The ball starts on the top bar's spot (0, 2.55) with a solid 0.3 by 0.3 collider.
		GameObject balon = Area("Balon", ia.jugadorBotones, 0, 2.55f, 0.3f, 0.3f, false).gameObject;
		balon.AddComponent<SpriteRenderer>().sprite = Dibujo("balon");
		ia.moverBalon = balon.AddComponent<MoverBalonScript>();
		ia.moverBalon.velocidad = 3;
		ia.manejadorAnimacionesJugadorCancha = Cuerpo("JugadorCancha", ia.jugadorBotones, 0, 0, true);
		// The player gets a default-sized BoxCollider2D.
		ia.manejadorAnimacionesJugadorCancha.gameObject.AddComponent<BoxCollider2D>();
		ia.puntoPelota = Objeto("PuntoPelota", ia.jugadorBotones).transform;
		ia.direcciones = new[] { 1, 2, 3, 4 };
		ia.tiempoEsperaMoverBalon = 2;
		ia.tiempoEsperaSpawn = 1.5f;
		ia.maxNumRebotes = 2;

		// Contadores de pases sobre las barras
		ia.textosBarras = new GUIText[4];
		for(int i = 0; i < 4; i++){
			// The counter texts stay at the root. PosicionTextoScript is given the matching bar as
			// its base, so text i follows bar i.
			GameObject texto = Objeto("TextoBarra" + (i + 1), null);
			ia.textosBarras[i] = texto.AddComponent<GUIText>();
			ia.textosBarras[i].text = "0";
			PosicionTextoScript posicion = texto.AddComponent<PosicionTextoScript>();
			posicion.tamano = 4;
			posicion.posicionar = true;
			posicion.objetoBase = barras[i];
		}

		// Prefab del enemigo: cuerpo, pies y dibujos
		ManejadorAnimacionesScript cuerpoEnemigo = Cuerpo("Enemigo", null, 0, -5.5f, false);
		GameObject enemigo = cuerpoEnemigo.gameObject;
		EnemigoScript es = enemigo.AddComponent<EnemigoScript>();
		// Target (0, 6) is above the starting y of -5.5.
		es.posicionFinal = new Vector3(0, 6, 0);
		es.velocidad = 1;
		es.posicionJugadorY = -2;
		// The feet are a trigger area 0.5 below the enemy's center.
		es.pies = Area("Pies", enemigo.transform, 0, -0.5f, 0.8f, 0.3f);
		// Renderers are taken in part order: chimpun, polo, short, pelo, cara.
		es.dibujoEnemigo = Array.ConvertAll(cuerpoEnemigo.animacionesGeneral, a => a.GetComponent<SpriteRenderer>());
		Motor.Prefab(enemigo);
		// The IA receives a single enemy template.
		ia.enemigos = new[] { enemigo.transform };

		// Prefabs de los numeros de cambio de velocidad
		ia.cambiosVelocidad = new Transform[2];
		// Index 0 is +1, with the velocidad_mas_uno drawing, and index 1 is -1.
		string[] numeros = { "MasUno", "MenosUno" };
		for(int i = 0; i < 2; i++){
			SpriteRenderer numero = Dibujado(numeros[i], null, 0, 0, i == 0 ? "velocidad_mas_uno" : "velocidad_menos_uno");
			numero.gameObject.AddComponent<NumeroCambioVelocidadScript>();
			// Sends destruirObjeto to its own object once, after one second of its Updates.
			EventoAnimacion fin = numero.gameObject.AddComponent<EventoAnimacion>();
			fin.metodo = "destruirObjeto";
			fin.tiempo = 1;
			Motor.Prefab(numero.gameObject);
			ia.cambiosVelocidad[i] = numero.transform;
		}

		// Indicador de velocidad
		VelocidadScript velocidad = Objeto("Velocidad", null, 7, -3).AddComponent<VelocidadScript>();
		// Index 0 is the passed-speed drawing and index 1 is the current-speed drawing.
		velocidad.imagenesVelocidad = new[] { Dibujo("velocidad_pasada"), Dibujo("velocidad_actual") };
		velocidad.posicionVelocidad = new Transform[6];
		// Six markers are stacked 0.5 apart upward (the top one is at y = 2.5). Only the first is
		// given a drawing name.
		for(int i = 0; i < 6; i++)
			velocidad.posicionVelocidad[i] = Dibujado("Velocidad" + (i + 1), velocidad.transform, 0, i * 0.5f, i == 0 ? "velocidad_actual" : null).transform;
		// Dibujo creates a new Sprite on every call. This line makes the first marker hold the
		// very instance stored in imagenesVelocidad[1].
		velocidad.posicionVelocidad[0].GetComponent<SpriteRenderer>().sprite = velocidad.imagenesVelocidad[1];

		// Arco: areas del tiro, arquero y cursor
		ArcoScript arco = Objeto("Arco", null, -3.5f, 4).AddComponent<ArcoScript>();
		GameObject objCursor = Dibujado("Cursor", null, -7.1f, 4, "cursor").gameObject;
		CursorScript cursor = objCursor.AddComponent<CursorScript>();
		arco.cursor = cursor;
		ia.arco = arco;
		cursor.arco = arco.transform;
		// The five areas tile the goal without gaps from x = -3.7 to 3.7, relative to the goal.
		// For example, the keeper's red area spans -0.6 to 0.6, the green area beside it spans
		// -2.5 to -0.6, and the outer red area spans -3.7 to -2.5.
		cursor.areaRojoFuera1 = Area("AreaRojoFuera1", arco.transform, -3.1f, 0, 1.2f, 1);
		cursor.areaVerde1 = Area("AreaVerde1", arco.transform, -1.55f, 0, 1.9f, 1);
		cursor.areaRojoArquero = Area("AreaRojoArquero", arco.transform, 0, 0, 1.2f, 1);
		cursor.areaVerde2 = Area("AreaVerde2", arco.transform, 1.55f, 0, 1.9f, 1);
		cursor.areaRojoFuera2 = Area("AreaRojoFuera2", arco.transform, 3.1f, 0, 1.2f, 1);
		// The gift areas, 0.3 wide at x = ±2.1, lie inside the green areas. For example, -2.25 to
		// -1.95 falls within -2.5 to -0.6.
		cursor.regalo1 = Area("Regalo1", arco.transform, -2.1f, 0, 0.3f, 1);
		cursor.regalo2 = Area("Regalo2", arco.transform, 2.1f, 0, 0.3f, 1);
		// The keeper sits at the root, at the goal's world position (-3.5, 4).
		cursor.arquero = Dibujado("Arquero", null, -3.5f, 4, "arquero").gameObject.AddComponent<ArqueroScript>();
		cursor.objetosDelCursor = Objeto("ObjetosCursor", objCursor.transform).transform;
		Dibujado("Mira", cursor.objetosDelCursor, 0, 0, "mira");
		// The finger hint starts hidden.
		cursor.dedo = Dibujado("Dedo", cursor.objetosDelCursor, 3.6f, -6, "dedo").transform;
		cursor.dedo.gameObject.SetActive(false);
		cursor.areaToque = Area("AreaToque", null, -3.5f, -2.5f, 7.5f, 5);
		cursor.animacionJugadorParado = Cuerpo("JugadorTiro", null, -3.5f, 1.5f, true);
		// The shot ball is built by hand rather than through Cuerpo. It has a single part, so it
		// uses the 12 sprites of "balon" with one color.
		ManejadorAnimacionesScript balonTiro = Objeto("BalonTiro", null, -3.5f, 2).AddComponent<ManejadorAnimacionesScript>();
		balonTiro.pelota = true;
		balonTiro.direccion = balonTiro.direccionNueva = 1;
		GameObject dibujoBalon = Objeto("DibujoBalon", balonTiro.transform);
		dibujoBalon.AddComponent<SpriteRenderer>();
		balonTiro.animacionesGeneral = new[] { dibujoBalon.AddComponent<AnimacionesScript>() };
		balonTiro.animacionesGeneral[0].estados = DibujosParte("balon", 1);
		cursor.animacionBalonParado = balonTiro;
		cursor.paneles = p;
		cursor.IA = ia;
		cursor.audios = audios;

		// HUD y botones de direccion
		RectTransform hud = paneles["HUD"] = Panel("HUD", canvas, true);
		// HUD and direction buttons start visible, while the rotation buttons start hidden.
		p.tiempoTranscurrido = Texto("Tiempo", hud, "");
		p.botones = Panel("BotonesDireccion", canvas, true);
		p.botonesRotacion = Panel("BotonesRotacion", canvas);
		// Both groups get the same six buttons wired to the same handlers.
		foreach(Transform grupo in new[] { p.botones, p.botonesRotacion }){
			Boton("Arriba", grupo, b.BotonArriba);
			Boton("Derecha", grupo, b.BotonDerecha);
			Boton("Abajo", grupo, b.BotonAbajo);
			Boton("Izquierda", grupo, b.BotonIzquierda);
			Boton("FlechaDerecha", grupo, b.BotonFlechaDerecha);
			Boton("FlechaIzquierda", grupo, b.BotonFlechaIzquierda);
		}
		// The animation panels go into paneles so that the language rows can attach their texts.
		cursor.animacionGol = paneles["AnimacionGol"] = Panel("AnimacionGol", canvas);
		cursor.animacionFallo = paneles["AnimacionFallo"] = Panel("AnimacionFallo", canvas);
		cursor.animacionDribli = paneles["AnimacionDribli"] = Panel("AnimacionDribli", canvas);

		// Paneles
		p.pnlInicio = Panel("PnlInicio", canvas);
		// Local helper that creates an inactive panel and registers it under its name. A repeated
		// name would replace the earlier entry.
		RectTransform Pnl(string nombre, Transform padre) => paneles[nombre] = Panel(nombre, padre);

		p.inicioJuego = Pnl("InicioJuego", p.pnlInicio);
		p.bestScoreInicio = Texto("BestScoreInicio", p.inicioJuego, "");
		p.country = Texto("Country", p.inicioJuego, "");
		Boton("Iniciar", p.inicioJuego, p.CerrarPnlInicio, p.CerrarInicioJuego);
		// The lambda passes true here. The VerItem button further down passes false.
		Boton("Items", p.inicioJuego, p.CerrarInicioJuego, () => p.AbrirItemGanados(true));

		p.continuarJuego = Pnl("ContinuarJuego", p.pnlInicio);
		p.puntajeActual = Texto("PuntajeActual", p.continuarJuego, "");
		p.puntajeActualSombra = Texto("PuntajeActualSombra", p.continuarJuego, "");
		p.puntajeMejor = Texto("PuntajeMejor", p.continuarJuego, "");
		p.bestScoreContinuar = Texto("BestScoreContinuar", p.continuarJuego, "");
		p.countryContinuar = Texto("CountryContinuar", p.continuarJuego, "");
		// A click runs three actions in order: close the start panel, close this panel, then go to
		// the next level.
		Boton("Continuar", p.continuarJuego, p.CerrarPnlInicio, p.CerrarContinuarJuego, b.SiguienteNivel);

		p.continuarJuegoAds = Pnl("ContinuarJuegoAds", p.pnlInicio);
		p.RateGame = Pnl("RateGame", p.continuarJuegoAds);
		Boton("Ratear", p.RateGame, b.RatearJuego);
		p.VideoAds = Pnl("VideoAds", p.continuarJuegoAds);
		Boton("VerVideo", p.VideoAds, b.AbrirVideoAds);

		p.finalJuego = Pnl("FinalJuego", p.pnlInicio);
		p.numScore = Texto("NumScore", p.finalJuego, "");
		p.numScoreSombra = Texto("NumScoreSombra", p.finalJuego, "");

		p.Ganador = Pnl("Ganador", p.pnlInicio);
		p.numScoreFinal = Texto("NumScoreFinal", p.Ganador, "");
		p.numScoreSombraFinal = Texto("NumScoreSombraFinal", p.Ganador, "");

		// Final del juego y ganador: reiniciar, menu y leaderboard
		LeaderBoard(p.pnlInicio, out p.leaderBoard);
		Boton("Reiniciar", p.finalJuego, b.ReiniciarJuego, b.SiguienteNivel);
		Boton("Menu", p.finalJuego, b.ReiniciarJuego, b.AbrirMenu);
		Boton("LeaderBoard", p.finalJuego, p.AbrirLeaderBoard);
		Boton("AdJuego", p.finalJuego, b.AbrirAdJuego);
		Boton("Reiniciar", p.Ganador, b.ReiniciarJuego, b.SiguienteNivel);
		Boton("Menu", p.Ganador, b.AbrirMenu);
		Boton("LeaderBoard", p.Ganador, p.AbrirLeaderBoard);
		Boton("AdJuego", p.Ganador, b.AbrirAdJuego);

		// Continuar con anuncios: video fallido o visto
		p.falloAds = Pnl("FalloAds", p.pnlInicio);
		p.razonFallo = Texto("RazonFallo", p.falloAds, "");
		p.razonFalloSombra = Texto("RazonFalloSombra", p.falloAds, "");
		Boton("OkFallo", p.falloAds, p.CerrarFalloAds, p.AbrirFinalJuego);
		p.exitoAds = Pnl("ExitoAds", p.pnlInicio);
		Boton("OkExito", p.exitoAds, p.CerrarPnlInicio, b.SiguienteNivel);
		// The script is added while its object is inactive, so Unity runs its Awake and Start only
		// once the object is activated.
		b.revisarContinuarJuego = Objeto("RevisarContinuarJuego", null, 0, 0, false).AddComponent<RevisarContinuarJuegoScript>();
		b.revisarContinuarJuego.panelesScript = p;

		// Anuncio grande: sus botones Ok aparecen a los 3 segundos
		p.AdGrande = Pnl("AdGrande", p.pnlInicio);
		// Both result texts start hidden.
		p.textoFailAdGrande = Texto("TextoFail", p.AdGrande, "Bad luck", false);
		p.textoSuccessAdGrande = Texto("TextoSuccess", p.AdGrande, "Goal!", false);
		TiempoEsperaAdGrandeScript espera = Objeto("EsperaAdGrande", p.AdGrande).AddComponent<TiempoEsperaAdGrandeScript>();
		espera.botones = Panel("BotonesAdGrande", p.AdGrande);
		p.botonOkAdGrandeCJ = Boton("OkContinuar", espera.botones, p.CerrarAdGrande, p.AbrirContinuarJuego).transform as RectTransform;
		p.botonOkAdGrandeCJA = Boton("OkContinuarAds", espera.botones, p.CerrarAdGrande, p.AbrirContinuarJuegoAds).transform as RectTransform;
		p.botonOkAdGrandeFJ = Boton("OkFinal", espera.botones, p.CerrarAdGrande, p.AbrirFinalJuego).transform as RectTransform;
		p.botonOkAdGrandeRE = Boton("OkRegalos", espera.botones, p.CerrarAdGrande, p.AbrirRegalos).transform as RectTransform;
		// Boton always creates buttons active, so the four Ok buttons are hidden afterward. They
		// also sit in the inactive BotonesAdGrande panel.
		foreach(RectTransform ok in new[] { p.botonOkAdGrandeCJ, p.botonOkAdGrandeCJA, p.botonOkAdGrandeFJ, p.botonOkAdGrandeRE })
			ok.gameObject.SetActive(false);

		// Los 31 regalos: codigo = indice, tipo 1 pelo, 2 polo, 3 short, 4 chimpun
		Transform listaRegalos = Objeto("ListaDeRegalos", null, 0, 0, false).transform;
		// The type order pelo, polo, short, chimpun matches tipos and the tipo + 1 codes. Codes
		// run without gaps: the pelo gifts take 0 to NumPeloMax - 1, and the first polo gift gets
		// code NumPeloMax.
		int[] maximos = { VariablesGlobalesScript.NumPeloMax, VariablesGlobalesScript.NumPoloMax, VariablesGlobalesScript.NumShortMax, VariablesGlobalesScript.NumChimpunMax };
		string[] tipos = { "pelo", "polo", "short", "chimpun" };
		var regalos = new List<RegalosScript>();
		for(int tipo = 0; tipo < 4; tipo++)
			for(int color = 0; color < maximos[tipo]; color++){
				// The name uses the count before Add, so it always equals the gift's code.
				RegalosScript regalo = Objeto("Regalo" + regalos.Count, listaRegalos).AddComponent<RegalosScript>();
				regalo.codigo = regalos.Count;
				regalo.tipo = tipo + 1;
				regalo.color = color;
				regalo.item = Dibujo("item_" + tipos[tipo] + "_color" + color);
				regalos.Add(regalo);
			}

		// Regalos: abrir tres cajas
		p.regalos = Pnl("Regalos", p.pnlInicio);
		ListaRegalosScript lista = p.regalos.gameObject.AddComponent<ListaRegalosScript>();
		// ToArray is called twice, giving lista and reel separate arrays that hold the same gift
		// objects.
		lista.regalos = regalos.ToArray();
		lista.inicioPanelRegalos = Pnl("InicioPanelRegalos", p.regalos);
		// Its intro panel is active inside the inactive Regalos panel, so it appears whenever
		// Regalos is shown.
		lista.inicioPanelRegalos.gameObject.SetActive(true);
		lista.regalosEnCajaCerrada = new RectTransform[3];
		lista.regalosEnCajaAbierta = new Image[3];
		for(int i = 0; i < 3; i++){
			// Copying i gives each lambda its own box index. Capturing the loop variable would
			// make every box report 3.
			int caja = i;
			lista.regalosEnCajaCerrada[i] = Boton("Caja" + (i + 1), lista.inicioPanelRegalos, () => lista.elegirRegalo(caja)).transform as RectTransform;
			// The open-box panels start inactive and are not added to paneles.
			lista.regalosEnCajaAbierta[i] = Panel("Regalo", Panel("CajaAbierta" + (i + 1), p.regalos), true).gameObject.AddComponent<Image>();
		}
		lista.animacionExito = Pnl("AnimacionExito", p.regalos);
		Boton("VerItem", lista.animacionExito, p.CerrarRegalos, () => p.AbrirItemGanados(false));
		lista.animacionFracaso = Pnl("AnimacionFracaso", p.regalos);
		Boton("OkMalaSuerte", lista.animacionFracaso, p.CerrarRegalos, p.AbrirContinuarJuego);

		// Items ganados: elegir la ropa que se usa
		p.itemGanados = Pnl("ItemGanados", p.pnlInicio);
		ReelScript reel = p.itemGanados.gameObject.AddComponent<ReelScript>();
		reel.regalosTodos = regalos.ToArray();
		IdiomasScript idiomas = objPaneles.AddComponent<IdiomasScript>();
		// Each entry is "object name|English label", split on the bar.
		string[] botonesTipo = { "BotonPelo|Hair", "BotonPolo|Shirt", "BotonShort|Short", "BotonChimpun|Shoe" };
		Text[] textosTipo = new Text[4];
		for(int i = 0; i < 4; i++){
			// Types 1 to 4 follow the gift codes: pelo, polo, short, chimpun.
			int tipo = i + 1;
			Button boton = Boton(botonesTipo[i].Split('|')[0], p.itemGanados, () => reel.ElegirTipoRegaloelegido(tipo));
			// The label Text is added to the button's own object.
			textosTipo[i] = boton.gameObject.AddComponent<Text>();
			textosTipo[i].text = botonesTipo[i].Split('|')[1];
		}
		idiomas.itemGanadosBotHair = textosTipo[0];
		idiomas.itemGanadosBotShirt = textosTipo[1];
		idiomas.itemGanadosBotShort = textosTipo[2];
		idiomas.itemGanadosBotShoe = textosTipo[3];
		// One item button per pelo color.
		reel.botonesItems = new ReelBotonItemsScript[VariablesGlobalesScript.NumPeloMax];
		reel.botonesImagenesItems = new Image[VariablesGlobalesScript.NumPeloMax];
		for(int i = 0; i < reel.botonesItems.Length; i++){
			// A per-iteration copy, so each button passes its own index to CambiarItemUsado.
			int codigoBoton = i;
			Button boton = Boton("Item" + i, p.itemGanados, () => reel.CambiarItemUsado(codigoBoton));
			boton.gameObject.AddComponent<Image>();
			reel.botonesItems[i] = boton.gameObject.AddComponent<ReelBotonItemsScript>();
			reel.botonesItems[i].codigoBoton = i;
			reel.botonesImagenesItems[i] = Panel("ImagenItem", boton.transform, true).gameObject.AddComponent<Image>();
			// Item buttons start hidden.
			boton.gameObject.SetActive(false);
		}
		p.itemGanadosOkIniciarJuego = Boton("OkIniciar", p.itemGanados, p.CerrarItemGanados, p.AbrirInicioJuego).transform as RectTransform;
		p.itemGanadosOkContinuarJuego = Boton("OkContinuar", p.itemGanados, p.CerrarItemGanados, p.AbrirContinuarJuego).transform as RectTransform;

		// Textos en ingles que IdiomasScript cambia al espanol
		foreach(string fila in textosIdioma){
			// Each row is field|panel|English text. For example, "velocidad|HUD|speed" puts a Text
			// named velocidad reading "speed" in the HUD and stores it in idiomas.velocidad.
			string[] t = fila.Split('|');
			// GetField finds only public fields. An unknown name returns null and throws
			// NullReferenceException, and an unknown panel name throws KeyNotFoundException.
			typeof(IdiomasScript).GetField(t[0]).SetValue(idiomas, Texto(t[0], paneles[t[1]], t[2]));
		}
	}
}
