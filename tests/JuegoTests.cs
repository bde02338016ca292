/*
 * Drives the game scene by scene through the Juego helpers and checks scene names, active objects,
 * UI text and the log collected in Juego.salida. Each test starts from reset static fields and a
 * deleted preferences file, then advances simulated time with Motor frames. Where timing depends
 * on game logic, tests wait with Juego.Hasta, which fails after 30 simulated seconds by default.
 * Jugar stops rivals from spawning by setting a long spawn wait. HastaElTiro cuts tiempoDeJuego to
 * 1 so the shooting cursor starts soon.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// El logo y el juego: inicio, pases, carriles, rivales y tiro, por las escenas del ejemplo
public class JuegoTests {

	[Fact]
	public void ElLogoAnimaElTextoYPasaAlMenuTrasSuDemora(){
		// Empezar runs one frame, so the logo animation and sound are already logged. The checks
		// at 2.9 s and a further 0.2 s bracket the change to Menu.
		Juego.Empezar();
		Assert.Contains("animator TextoLogo: Iniciar = True", Juego.salida.ToString());
		Assert.Contains("sound play: SonidoLogo", Juego.salida.ToString());
		Motor.Esperar(2.9f);
		Assert.Equal("Logo", Motor.escenaActual);
		Motor.Esperar(0.2f);
		Assert.Equal("Menu", Motor.escenaActual);
		Assert.True(Juego.Activo("VariablesGlobales") && Juego.Activo("Servicios") && Juego.Activo("AppOdeal"));
	}

	[Fact]
	public void ElPanelDeInicioMuestraElMejorPuntajeYElRivalYAlTocarloEmpiezaElJuego(){
		// Empezar waits 0.5 s in the Temp scene, yet the game stays paused until the start panel
		// is touched. The best score is 0 because the preferences file was deleted.
		Juego.Empezar("Temp", 1);
		Assert.True(VariablesGlobalesScript.pausa);
		Assert.Equal("Best Score: 0", Juego.Texto("BestScoreInicio"));
		Assert.Equal("Sweden", Juego.Texto("Country"));
		Assert.True(Motor.Tocar("Iniciar"));
		Motor.Esperar(0.5f);
		Assert.False(VariablesGlobalesScript.pausa);
		Assert.False(Juego.Activo("PnlInicio"));
		Assert.Contains("sound play: SonidoEstadio", Juego.salida.ToString());
		// Only the last log line starting with "ad" is checked, so the banner must end hidden
		// whatever ad lines came before it.
		Assert.EndsWith("ad hidden: banner", Juego.salida.ToString().Split('\n').Last(l => l.StartsWith("ad")).Trim());
	}

	[Fact]
	public void ElNivelOchoCambiaLosBotonesYElNueveMuestraAlGanador(){
		Juego.Empezar("Temp", 8);
		Assert.False(Juego.Activo("BotonesDireccion"));
		Assert.True(Juego.Activo("BotonesRotacion"));
		// A second Empezar resets statics and preferences again, so level 9 is not affected by the
		// level 8 run.
		Juego.Empezar("Temp", 9);
		Assert.True(Juego.Activo("Ganador"));
		Assert.False(Juego.Activo("InicioJuego"));
		Assert.True(Motor.Presionar("AdJuego"));
		Assert.Contains("url opened: market://details?id=com.example.soccergame", Juego.salida.ToString());
	}

	[Fact]
	public void UnPaseHaciaLaBarraSeCuentaYUnoErradoSaleYAcelera(){
		IAScript ia = Juego.Jugar();
		ia.testing = true;
		Juego.Hasta(() => VariablesGlobalesScript.pasesDados == 1);
		Assert.Equal("1", ia.textosBarras[0].text);
		Assert.Contains("sound play: Pase", Juego.salida.ToString());

		// Pressing down makes the next pass miss. Enemy speed rises to 2, the ball returns to the
		// corner, and the "MasUno" clone appears one frame later and is gone after 1.1 s.
		Motor.Tecla(KeyCode.DownArrow);
		Juego.Hasta(() => VariablesGlobalesScript.velocidadEnemigos == 2);
		Assert.True(ia.moverBalon.regresarEsquina);
		Assert.Contains("sound play: Errado", Juego.salida.ToString());
		Motor.Cuadro();
		Assert.True(Juego.Activo("MasUno(Clone)"));
		Assert.Equal("velocidad_actual", Juego.Get<SpriteRenderer>("Velocidad2").sprite.name);
		Assert.Equal("velocidad_pasada", Juego.Get<SpriteRenderer>("Velocidad1").sprite.name);
		Motor.Esperar(1.1f);
		Assert.False(Juego.Activo("MasUno(Clone)"));

		// el tercer pase en una barra frena a los rivales
		Motor.Tecla(KeyCode.UpArrow);
		// The frame after each counted pass lets the speed update. The second pass leaves it at 2,
		// and the third drops it to 1 and resets the bar counter to "0".
		Juego.Hasta(() => VariablesGlobalesScript.pasesDados == 2);
		Motor.Cuadro();
		Assert.Equal(2f, VariablesGlobalesScript.velocidadEnemigos);
		Juego.Hasta(() => VariablesGlobalesScript.pasesDados == 3);
		Motor.Cuadro();
		Assert.Equal(1f, VariablesGlobalesScript.velocidadEnemigos);
		Assert.Equal("0", ia.textosBarras[0].text);
		Assert.Equal("velocidad_actual", Juego.Get<SpriteRenderer>("Velocidad1").sprite.name);
	}

	[Fact]
	public void ElJugadorCambiaDeCarrilConLasTeclasDentroDeLaCancha(){
		IAScript ia = Juego.Jugar();
		// The bar text's x is recorded to show that it follows the player one frame after the
		// move.
		float xTexto = Juego.Get<Transform>("TextoBarra1").position.x;
		Motor.Tecla(KeyCode.A);
		Motor.Cuadro();
		// Each step moves one lane of 1.04 units: -4.16, then -5.2, then -6.24. The on-screen
		// right arrow moves back one lane to -5.2.
		Assert.Equal(-4.16f, ia.jugadorBotones.position.x, 3);
		Motor.Cuadro();
		Assert.True(Juego.Get<Transform>("TextoBarra1").position.x < xTexto);
		Motor.Tecla(KeyCode.A);
		Motor.Cuadro();
		Motor.Tecla(KeyCode.A);
		Motor.Cuadro();
		Assert.Equal(-6.24f, ia.jugadorBotones.position.x, 3);
		Assert.True(Motor.Presionar("FlechaDerecha"));
		Motor.Cuadro();
		Assert.Equal(-5.2f, ia.jugadorBotones.position.x, 3);
	}

	[Fact]
	public void UnRivalQueLlegaAlBalonLoQuitaYAparecenLosPanelesDePerdida(){
		IAScript ia = Juego.Jugar();
		// A spawn wait of 0 with one enemy lets a rival reach the ball, and the game pauses when
		// it takes the ball.
		ia.tiempoEsperaSpawn = 0;
		ia.maxNumEnemigos = 1;
		Juego.Hasta(() => VariablesGlobalesScript.pausa);
		Assert.True(Juego.Activo("AnimacionDribli"));
		Assert.Contains("sound play: NoGol", Juego.salida.ToString());
		Motor.Esperar(1.6f);
		Assert.True(Juego.Activo("AdGrande"));
		Assert.True(Juego.Activo("TextoFail"));
		Motor.Esperar(3f);
		Assert.True(Juego.Activo("OkContinuarAds"));
	}

	[Fact]
	public void AlAcabarElTiempoElCursorBarreYUnTiroAlAreaVerdeEsGolYLlevaAlSiguienteNivel(){
		IAScript ia = Juego.Jugar();
		// HastaElTiro returns once the cursor has started, and within 0.1 s its x must change.
		CursorScript cursor = Juego.HastaElTiro(ia);
		float x = cursor.transform.position.x;
		Motor.Esperar(0.1f);
		Assert.NotEqual(x, cursor.transform.position.x);

		Transform arquero = Juego.Get<Transform>("Arquero");
		float xArquero = arquero.position.x;
		// Aiming at areaVerde1 scores, moves the keeper left (lower x) and raises nivel to 1.
		Juego.Tirar(cursor, cursor.areaVerde1);
		Juego.Hasta(() => Juego.Activo("AnimacionGol"));
		Assert.True(arquero.position.x < xArquero);
		Assert.Equal(1, VariablesGlobalesScript.nivel);
		Assert.Contains("sound play: Gol", Juego.salida.ToString());
		Motor.Esperar(2.1f);
		Assert.True(Juego.Activo("TextoSuccess"));
		// TextoSuccess shows after 2.1 s, but OkContinuar only appears 3 s later.
		Assert.False(Juego.Activo("OkContinuar"));
		Motor.Esperar(3f);
		Assert.True(Motor.Presionar("OkContinuar"));
		Motor.Esperar(0.5f);
		Assert.Equal("Sweden", Juego.Texto("CountryContinuar"));
		Assert.True(Motor.Presionar("Continuar"));
		Assert.Equal("EscenaJuego", Motor.escenaActual);
		Motor.Esperar(0.5f);
		Assert.False(VariablesGlobalesScript.pausa);
		Assert.False(Juego.Activo("PnlInicio"));
		// After Continuar reloads EscenaJuego, level 1 starts with tiempoDeJuego set to 35.
		Assert.Equal(35, Juego.Get<IAScript>("IA").tiempoDeJuego);
	}

	[Fact]
	public void UnTiroAlArqueroEsFalloYSinVideoVistoLlevaAContinuarConAnuncios(){
		IAScript ia = Juego.Jugar();
		CursorScript cursor = Juego.HastaElTiro(ia);
		Transform arquero = Juego.Get<Transform>("Arquero");
		float xArquero = arquero.position.x;
		Juego.Tirar(cursor, cursor.areaRojoArquero);
		Juego.Hasta(() => Juego.Activo("AnimacionFallo"));
		// A shot at the keeper's red area leaves nivel at 0, though the keeper still moves.
		Assert.Equal(0, VariablesGlobalesScript.nivel);
		Assert.NotEqual(xArquero, arquero.position.x);
		Motor.Esperar(5.1f);
		Assert.True(Motor.Presionar("OkContinuarAds"));
		Motor.Esperar(0.5f);
		Assert.True(Juego.Activo("RateGame"));
		Assert.False(Juego.Activo("VideoAds"));
	}
}
