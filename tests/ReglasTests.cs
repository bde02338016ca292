/*
 * Checks the sprite animation rules of a player part, and checks that a shot outside the goal
 * misses and only counts after time runs out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Las reglas en que descansa el juego
public class ReglasTests {

	[Fact]
	public void CadaParteDibujaSuColorYDireccionVolteaLaIzquierdaYAvanzaSusEstados(){
		IAScript ia = Juego.Jugar();
		ManejadorAnimacionesScript jugador = ia.manejadorAnimacionesJugadorCancha;
		// The part at index 3 is the one whose sprites are named "pelo".
		SpriteRenderer pelo = jugador.animacionesGeneral[3].GetComponent<SpriteRenderer>();
		Motor.Tecla(KeyCode.LeftArrow);
		Motor.Esperar(0.04f);
		// Left reuses the dir2 frames mirrored with flipX, while down uses dir3 unflipped.
		Assert.True(pelo.flipX);
		Assert.StartsWith("pelo_color0_dir2_", pelo.sprite.name);
		Motor.Tecla(KeyCode.DownArrow);
		Motor.Esperar(0.04f);
		Assert.False(pelo.flipX);
		Assert.StartsWith("pelo_color0_dir3_", pelo.sprite.name);

		// 12 estados por segundo, en bucle
		var vistos = new List<string>();
		for(int i = 0; i < 50; i++){
			Motor.Cuadro();
			// Only changes of sprite name are recorded, so four distinct names cycling confirm the
			// loop.
			if(vistos.Count == 0 || vistos.Last() != pelo.sprite.name) vistos.Add(pelo.sprite.name);
		}
		Assert.InRange(vistos.Count, 10, 12);
		Assert.Equal(4, vistos.Distinct().Count());

		// sin bucle se queda en el ultimo estado; en pausa no avanza
		jugador.bucle = false;
		Motor.Esperar(0.5f);
		// Suffix _3 is the fourth and last state.
		Assert.Equal("pelo_color0_dir3_3", pelo.sprite.name);
		jugador.bucle = true;
		VariablesGlobalesScript.pausa = true;
		Motor.Cuadro();
		string parado = pelo.sprite.name;
		Motor.Esperar(0.5f);
		Assert.Equal(parado, pelo.sprite.name);
	}

	[Fact]
	public void UnTiroFueraDelArcoEsFalloYElBalonSaleHaciaEseLado(){
		IAScript ia = Juego.Jugar();
		CursorScript cursor = Juego.HastaElTiro(ia);
		Juego.Hasta(() => cursor.areaRojoFuera2.OverlapPoint(cursor.transform.position));
		float x = cursor.transform.position.x;
		Motor.Tocar("AreaToque");
		Juego.Hasta(() => Juego.Activo("AnimacionFallo"));
		// Within a 5-second cap, the ball must end more than 2.9 units right of where the cursor
		// was in areaRojoFuera2.
		Juego.Hasta(() => cursor.animacionBalonParado.transform.position.x > x + 2.9f, 5);
		Assert.Equal(0, VariablesGlobalesScript.nivel);
		// tocar antes del final del tiempo no tira
		Juego.Jugar();
		Motor.Tocar("AreaToque");
		Motor.Esperar(0.5f);
		Assert.False(Juego.Activo("AnimacionFallo"));
		Assert.True(Juego.Activo("ObjetosCursor"));
	}
}
