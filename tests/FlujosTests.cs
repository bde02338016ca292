using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// El menu, los datos guardados, los anuncios, los regalos y la ropa, el leaderboard y los logros
public class FlujosTests {

	[Fact]
	public void LosBotonesDelMenuJueganSalenYAbrenElMercado(){
		Juego.Empezar();
		Motor.Esperar(3.1f);
		Assert.Contains("ad shown: banner", Juego.salida.ToString());
		Assert.True(Motor.Presionar("Ratear"));
		Assert.True(Motor.Presionar("MasJuegos"));
		Assert.True(Motor.Presionar("AdJuego"));
		Assert.Contains("url opened: market://details?id=handball.games.rio.olympic.team", Juego.salida.ToString());
		Assert.Contains("url opened: market://details?id=would.you.rather.espanol", Juego.salida.ToString());
		Assert.Contains("url opened: market://details?id=single.world.cup.soccer.fantastic", Juego.salida.ToString());
		Assert.True(Motor.Presionar("Tutorial"));
		Assert.True(Juego.Activo("Tip"));
		Assert.True(Motor.Presionar("CerrarTutorial"));
		Assert.False(Juego.Activo("Tip"));

		// el primer interstitial falla y se carga para la proxima vez
		Assert.True(Motor.Presionar("Salir"));
		Assert.True(Juego.Activo("PanelSalir"));
		Assert.DoesNotContain("ad shown: interstitial", Juego.salida.ToString());
		Motor.Cuadro();
		Assert.Equal("Interstitial loaded", Juego.Texto("Int"));
		Assert.True(Motor.Presionar("No"));
		Assert.False(Juego.Activo("PanelSalir"));
		Assert.True(Motor.Presionar("Salir"));
		Assert.Contains("ad shown: interstitial", Juego.salida.ToString());
		Assert.True(Motor.Presionar("Si"));
		Assert.True(Motor.salio);

		Juego.Empezar();
		Motor.Esperar(3.1f);
		Assert.True(Motor.Presionar("Jugar"));
		Motor.Esperar(1.9f);
		Assert.Equal("Menu", Motor.escenaActual);
		Motor.Esperar(0.2f);
		Assert.Equal("EscenaJuego", Motor.escenaActual);
	}

	[Fact]
	public void ConElSistemaEnEspanolLosTextosDelMenuYDelJuegoEstanEnEspanol(){
		Juego.Empezar(idioma: "es_ES.UTF-8");
		Motor.Esperar(3.1f);
		Assert.Equal("Mientras mas falles ->", Juego.Get<UnityEngine.UI.Text>("Fallo").text);
		Juego.Empezar("Temp", idioma: "es_ES.UTF-8");
		Assert.Equal("Presiona para iniciar", Juego.Texto("inicioJuegoTap"));
		Assert.Equal("Pelo", Juego.Texto("BotonPelo"));
		Juego.Empezar("Temp");
		Assert.Equal("Tap to start", Juego.Texto("inicioJuegoTap"));
	}

	[Fact]
	public void LosDatosSeGuardanCodificadosYSeLeenDeNuevoSinLosNumerosAlterados(){
		Juego.Empezar();
		Assert.Equal("13,163,268,373", PlayerPrefs.GetString("NamCat"));
		VariablesGlobalesScript.puntajeActual = 40;
		VariablesGlobalesScript.GuardarPuntajeMasAlto();
		VariablesGlobalesScript.codigosItemGanados.Add("5");
		VariablesGlobalesScript.GuardarDatosItems();
		VariablesGlobalesScript.colorPoloUsando = 3;
		VariablesGlobalesScript.GuardarDatosItemsUsando();
		Assert.Equal("613", PlayerPrefs.GetString("NamTrap"));
		PlayerPrefs.SetString("NamCat", PlayerPrefs.GetString("NamCat") + ",100");

		Juego.Empezar(borrarDatos: false);
		Assert.Equal(40, VariablesGlobalesScript.puntajeMasAlto);
		Assert.Equal(new[] { "0", "10", "17", "24", "5" }, VariablesGlobalesScript.codigosItemGanados);
		Assert.Equal(3, VariablesGlobalesScript.colorPoloUsando);
		Assert.Equal(10, VariablesGlobalesScript.codigoPoloUsando);
	}

	[Fact]
	public void ElVideoParaContinuarFallaSinCargarYLuegoSeVeYDejaSeguir(){
		Juego.Empezar();
		VariablesGlobalesScript.GuardarRateo();
		IAScript ia = Juego.Jugar(borrarDatos: false);
		Juego.Fallar(ia, "OkContinuarAds");
		Assert.False(Juego.Activo("RateGame"));
		Assert.True(Motor.Presionar("VerVideo"));
		Motor.Esperar(0.5f);
		Assert.True(Juego.Activo("FalloAds"));
		Assert.Equal("Video failed to load", Juego.Texto("RazonFallo"));
		Assert.Equal("Video loaded", VariablesGlobalesScript.textoMedio);

		// final del juego y reiniciar: el video ya esta cargado
		Assert.True(Motor.Presionar("OkFallo"));
		Motor.Esperar(0.5f);
		Assert.True(Motor.Presionar("Reiniciar"));
		ia = Juego.Iniciar();
		Juego.Fallar(ia, "OkContinuarAds");
		Assert.True(Motor.Presionar("VerVideo"));
		Motor.Esperar(0.5f);
		Assert.Contains("ad shown: rewarded video", Juego.salida.ToString());
		Assert.True(Juego.Activo("ExitoAds"));
		Assert.True(Motor.Presionar("OkExito"));
		Motor.Esperar(0.5f);
		Assert.False(VariablesGlobalesScript.pausa);
		Assert.Equal(0, VariablesGlobalesScript.nivel);
	}

	[Fact]
	public void RatearElJuegoDejaSeguirYElFinalReiniciaGuardandoElMejorPuntaje(){
		IAScript ia = Juego.Jugar();
		Juego.Fallar(ia, "OkContinuarAds");
		Assert.True(Motor.Presionar("Ratear"));
		Assert.Contains("url opened: market://details?id=com.example.handballgame", Juego.salida.ToString());
		Motor.Esperar(5.1f);
		Assert.True(Juego.Activo("ExitoAds"));
		Assert.True(VariablesGlobalesScript.RateoGuardado());
		Assert.True(Motor.Presionar("OkExito"));
		Motor.Esperar(0.5f);
		Assert.False(VariablesGlobalesScript.pausa);
		ia = Juego.Get<IAScript>("IA");
		ia.tiempoEsperaSpawn = 1000;

		// con el video ya visto, el siguiente fallo lleva al final del juego
		Juego.Fallar(ia, "OkFinal");
		Assert.True(Juego.Activo("FinalJuego"));
		Assert.True(Motor.Presionar("AdJuego"));
		Assert.Contains("url opened: market://details?id=com.example.soccergame", Juego.salida.ToString());
		VariablesGlobalesScript.puntajeActual = 12;
		VariablesGlobalesScript.vecesPerdidas = 2;
		Assert.True(Motor.Presionar("Reiniciar"));
		Motor.Esperar(0.5f);
		Assert.Equal("Best Score: 12", Juego.Texto("BestScoreInicio"));
		Assert.Equal("193", PlayerPrefs.GetString("NamTrap"));
		Assert.Equal(0, VariablesGlobalesScript.puntajeActual);
		Assert.False(VariablesGlobalesScript.vioVideoAds);
		Assert.True(Juego.Activo("InicioJuego"));
		// a la tercera perdida, un interstitial
		Assert.Equal(0, VariablesGlobalesScript.vecesPerdidas);
		Assert.Equal("Interstitial failed to load", VariablesGlobalesScript.textoInteres);
	}

	[Fact]
	public void TresRegalosIgualesSeGananYLaRopaElegidaSeUsaEnElSiguienteNivel(){
		IAScript ia = Juego.Jugar();
		CursorScript cursor = Juego.HastaElTiro(ia);
		Juego.Tirar(cursor, cursor.regalo1);
		Juego.Hasta(() => Juego.Activo("AnimacionGol"));
		Motor.Esperar(5.1f);
		Assert.True(Motor.Presionar("OkRegalos"));
		Motor.Esperar(0.5f);
		// la primera vez siempre se gana
		Assert.True(Motor.Presionar("Caja1"));
		Assert.True(Motor.Presionar("Caja2"));
		Assert.False(Juego.Activo("AnimacionExito"));
		Assert.True(Motor.Presionar("Caja3"));
		Assert.True(Juego.Activo("AnimacionExito"));
		int codigo = VariablesGlobalesScript.regaloElegido1;
		Assert.Equal(codigo, VariablesGlobalesScript.regaloElegido3);
		Assert.Contains((codigo * 15 + 13).ToString(), PlayerPrefs.GetString("NamCat").Split(','));
		RegalosScript regalo = Juego.Get<RegalosScript>("Regalo" + codigo);
		Assert.Equal(regalo.item, Juego.Get<UnityEngine.UI.Image>("Regalo").sprite);

		Assert.True(Motor.Presionar("VerItem"));
		Motor.Esperar(0.5f);
		string[] botones = { "BotonPelo", "BotonPolo", "BotonShort", "BotonChimpun" };
		string[] partes = { "pelo", "polo", "short", "chimpun" };
		Assert.True(Motor.Presionar(botones[regalo.tipo - 1]));
		Assert.False(Juego.Get<UnityEngine.UI.Button>("Item" + (regalo.color == 1 ? 2 : 1)).interactable);
		Assert.True(Motor.Presionar("Item" + regalo.color));
		Assert.True(Motor.Presionar("OkContinuar"));
		Assert.Contains("," + (regalo.color * 15 + 13), "," + PlayerPrefs.GetString("NamBad"));
		Motor.Esperar(0.5f);
		Assert.True(Motor.Presionar("Continuar"));
		Motor.Esperar(0.1f);
		Assert.StartsWith(partes[regalo.tipo - 1] + "_color" + regalo.color + "_", Juego.Get<SpriteRenderer>(partes[regalo.tipo - 1]).sprite.name);
	}

	[Fact]
	public void ElLeaderBoardPublicaElPuntajeNuevoYMuestraLaLista(){
		// sin servidor el envio falla: la lista se carga de nuevo, el panel de carga se cierra y el puntaje no se guarda
		var cerrado = new TcpListener(IPAddress.Loopback, 0);
		cerrado.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)cerrado.LocalEndpoint).Port);
		cerrado.Stop();
		Juego.Empezar();
		Motor.Esperar(3.1f);
		VariablesGlobalesScript.puntajeActual = 50;
		Assert.True(Motor.Presionar("LeaderBoard"));
		Motor.Cuadro();
		Assert.True(Motor.Escribir("Nick", "ana"));
		Assert.True(Motor.Presionar("Enviar"));
		Motor.Esperar(0.1f);
		Assert.Equal(2, Juego.salida.ToString().Split("log: Error downloading: ").Length - 1);
		Assert.False(Juego.Activo("Cargando"));
		Assert.Equal(0, VariablesGlobalesScript.puntajeMasAlto);
		Assert.True(Motor.Presionar("Atras"));

		var servidor = new ServidorLeaderBoard();
		servidor.Iniciar(0);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + servidor.Puerto);
		Assert.True(Motor.Presionar("LeaderBoard"));
		Motor.Cuadro();
		Assert.True(Motor.Escribir("Nick", "ana"));
		Assert.True(Motor.Presionar("Enviar"));
		Assert.True(Juego.Activo("Cargando"));
		Motor.Esperar(0.1f);
		Assert.False(Juego.Activo("Cargando"));
		Assert.Equal(new[] { "ana", "50" }, new[] { Juego.Texto("Nick1"), Juego.Texto("Puntaje1") });
		Assert.Equal(50, VariablesGlobalesScript.puntajeMasAlto);

		Assert.True(Motor.Presionar("Atras"));
		VariablesGlobalesScript.puntajeActual = 80;
		Assert.True(Motor.Presionar("LeaderBoard"));
		Assert.Equal("ana", Juego.Get<UnityEngine.UI.InputField>("Nick").text);
		Motor.Escribir("Nick", "luis");
		Assert.True(Motor.Presionar("Enviar"));
		Motor.Esperar(0.1f);
		Assert.Equal("luis 80 ana 50", string.Join(" ", Juego.Texto("Nick1"), Juego.Texto("Puntaje1"), Juego.Texto("Nick2"), Juego.Texto("Puntaje2")));

		// sin nick solo se carga la lista
		Assert.True(Motor.Presionar("Atras"));
		VariablesGlobalesScript.puntajeActual = 99;
		Assert.True(Motor.Presionar("LeaderBoard"));
		Motor.Escribir("Nick", "");
		Assert.True(Motor.Presionar("Enviar"));
		Motor.Esperar(0.1f);
		Assert.Equal("luis", Juego.Texto("Nick1"));
		Assert.Equal("", Juego.Texto("Nick3"));
		Assert.Equal(80, VariablesGlobalesScript.puntajeMasAlto);
	}

	[Fact]
	public void UnNivelGanadoDesbloqueaSuLogroQueElMenuMuestra(){
		Social.progresos.Clear();
		IAScript ia = Juego.Jugar();
		CursorScript cursor = Juego.HastaElTiro(ia);
		Juego.Tirar(cursor, cursor.areaVerde2);
		Juego.Hasta(() => VariablesGlobalesScript.nivel == 1);
		Motor.CargarEscena("Menu");
		Motor.Cuadro();
		Assert.True(Motor.Presionar("Logros"));
		Assert.Contains("achievement 1: 100% reached", Juego.salida.ToString());
		Assert.Contains("achievements: 1", Juego.salida.ToString());

		// la escena de los persistentes carga de nuevo: se va el duplicado, queda el registrado
		Motor.CargarEscena("Logo");
		Motor.Cuadro();
		Assert.Single(Motor.objetos, o => o.name == "Servicios");
		Assert.Same(ServiciosScript.servicios, Juego.Get<ServiciosScript>("Servicios"));
	}
}
