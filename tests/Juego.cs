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
}
