/*
 * Registers the scenes and, if given a second argument, sets Temp's level from it. It then loads
 * the scene named by the first argument, or Logo if there is none. Commands are then read one line
 * at a time until "quit", the end of input or Motor.salio, and each non-empty line goes to
 * Ejecutar, which echoes it and maps its first word to a Motor call.
 */
using System;
using System.Globalization;
using UnityEngine;

// El inicio: hace la parte de Unity. Empieza en Logo (o en la escena y el nivel dados) y lee una orden por linea.
public static class Program {

	public static void Main(string[] args){
		// Invariant culture keeps number parsing and printing independent of the system locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Escenas.Registrar();
		// int.Parse throws if the level argument is not a whole number.
		if(args.Length > 1) Escenas.nivelTemp = int.Parse(args[1]);
		Motor.CargarEscena(args.Length > 0 ? args[0] : "Logo");
		Motor.Cuadro();
		string linea;
		while(!Motor.salio && (linea = Console.ReadLine()) != null){
			linea = linea.Trim();
			if(linea == "quit") break;
			if(linea.Length > 0) Ejecutar(linea);
		}
	}

	static void Ejecutar(string linea){
		Motor.Imprimir("> " + linea);
		// At most three pieces, so typed text keeps its spaces. For example, "type Nick ana maria"
		// gives name Nick and text "ana maria".
		string[] partes = linea.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string nombre = partes.Length > 1 ? partes[1] : "";
		switch(partes[0]){
			case "press": if(Motor.Presionar(nombre)) Motor.Cuadro(); break;
			case "tap": if(Motor.Tocar(nombre)) Motor.Cuadro(); break;
			case "type": Motor.Escribir(nombre, partes.Length > 2 ? partes[2] : ""); break;
			case "show": Motor.Mostrar(); break;
			case "key":
				// IsDefined rejects numbers such as "9999", which TryParse accepts even when no
				// key has that value.
				if(Enum.TryParse(nombre, out KeyCode tecla) && Enum.IsDefined(typeof(KeyCode), tecla)){ Motor.Tecla(tecla); Motor.Cuadro(); }
				else Motor.Imprimir("error: no key " + nombre);
				break;
			case "wait":
				if(float.TryParse(nombre, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos) && segundos >= 0) Motor.Esperar(segundos);
				else Motor.Imprimir("error: wait takes seconds, not " + nombre);
				break;
			default: Motor.Imprimir("error: unknown command " + partes[0]); break;
		}
	}
}
