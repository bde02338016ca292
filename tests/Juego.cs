using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Arranca el juego desde las escenas del ejemplo, con sus datos guardados y su salida propios
public static class Juego {
	public static StringWriter salida;
	static Dictionary<FieldInfo, object> iniciales;
	static readonly string carpeta = Path.Combine(Path.GetTempPath(), "handball-tests-" + Environment.ProcessId);

	public static void Empezar(string escena = "Logo", int nivel = 0, bool borrarDatos = true, string idioma = "en_US.UTF-8"){
		Directory.CreateDirectory(carpeta);
		Motor.archivoPreferencias = Path.Combine(carpeta, "playerprefs.txt");
		if(borrarDatos) File.Delete(Motor.archivoPreferencias);
		// el estado estatico de los scripts vuelve a sus valores iniciales
		if(iniciales == null)
			iniciales = typeof(IAScript).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach(var inicial in iniciales) inicial.Key.SetValue(null, inicial.Value);
		Environment.SetEnvironmentVariable("LANG", idioma);
		UnityEngine.Random.InitState(7);
		Motor.Reiniciar();
		Motor.salida = salida = new StringWriter();
		Escenas.Registrar();
		Escenas.nivelTemp = nivel;
		Motor.CargarEscena(escena);
		Motor.Cuadro();
		if(escena == "Temp") Motor.Esperar(0.5f);
	}

	// Del Logo al juego con el panel de inicio cerrado
	public static IAScript Jugar(string escena = "Temp", int nivel = 0, bool borrarDatos = true){
		Empezar(escena, nivel, borrarDatos);
		return Iniciar();
	}

	// Toca el panel de inicio; sin rivales para que no quiten el balon
	public static IAScript Iniciar(){
		Motor.Esperar(0.5f);
		Assert.True(Motor.Presionar("Iniciar"));
		Motor.Esperar(0.5f);
		IAScript ia = Get<IAScript>("IA");
		ia.tiempoEsperaSpawn = 1000;
		return ia;
	}

	public static T Get<T>(string nombre){
		return Motor.objetos.First(o => o.name == nombre).GetComponent<T>();
	}

	public static bool Activo(string nombre){
		return Motor.Buscar(nombre, false) != null;
	}

	public static string Texto(string nombre){
		return Get<UnityEngine.UI.Text>(nombre).text;
	}

	// Corre cuadros hasta que se cumpla, con un tope
	public static void Hasta(Func<bool> condicion, float maximo = 30){
		for(float t = 0; !condicion(); t += Motor.paso){
			Assert.True(t < maximo, "no llego a tiempo");
			Motor.Cuadro();
		}
	}

	public static CursorScript HastaElTiro(IAScript ia){
		CursorScript cursor = Get<CursorScript>("Cursor");
		ia.tiempoDeJuego = 1;
		Motor.Esperar(0.3f);
		Assert.False(cursor.iniciar);
		Hasta(() => cursor.iniciar);
		Assert.False(Activo("Balon"));
		return cursor;
	}

	public static void Tirar(CursorScript cursor, BoxCollider2D area){
		Hasta(() => area.OverlapPoint(cursor.transform.position) && (area == cursor.regalo1 || !cursor.regalo1.OverlapPoint(cursor.transform.position)));
		Assert.True(Motor.Tocar("AreaToque"));
		Motor.Cuadro();
	}

	// Un tiro al arquero y, pasado el anuncio grande, su boton Ok
	public static void Fallar(IAScript ia, string ok){
		Tirar(HastaElTiro(ia), Get<CursorScript>("Cursor").areaRojoArquero);
		Hasta(() => Activo("AnimacionFallo"));
		Motor.Esperar(5.1f);
		Assert.True(Motor.Presionar(ok));
		Motor.Esperar(0.5f);
	}
}
