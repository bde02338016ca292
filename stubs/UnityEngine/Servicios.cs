// Stand-in of the Unity engine (an engine is not rebuilt here): saved preferences, application, log, scene
// loading, web requests and the social platform, only the members that the game's scripts, the example and
// the tests call. The social platform is a sign-in service: its stand-in authenticates the local user, keeps
// the reported progress in memory and prints it as its achievements view.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	// Guardadas en un archivo (Motor.archivoPreferencias), una clave y su valor por linea
	public static class PlayerPrefs
	{
		static Dictionary<string, string> Leer()
		{
			var datos = new Dictionary<string, string>();
			if (File.Exists(Motor.archivoPreferencias))
				foreach (string linea in File.ReadAllLines(Motor.archivoPreferencias))
				{
					int tab = linea.IndexOf('\t');
					if (tab > 0) datos[linea.Substring(0, tab)] = linea.Substring(tab + 1);
				}
			return datos;
		}

		public static string GetString(string key) { return Leer().TryGetValue(key, out string valor) ? valor : ""; }

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> datos = Leer();
			datos[key] = value;
			File.WriteAllLines(Motor.archivoPreferencias, datos.Select(d => d.Key + "\t" + d.Value));
		}
	}

	public enum SystemLanguage { English, Spanish }

	public static class Application
	{
		// Del ajuste LANG: es... es espanol
		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English; }
		}

		public static void Quit() { Motor.Imprimir("quit"); Motor.salio = true; }

		public static void OpenURL(string url) { Motor.Imprimir("url opened: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Motor.Imprimir("log: " + message); }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { campos.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// POST real de los campos del formulario; respeta el ajuste de proxy estandar (http_proxy)
	public class WWW : IDisposable
	{
		readonly Task<string[]> tarea;

		public WWW(string url, WWWForm form) { tarea = Task.Run(() => Enviar(url, form)); }

		static async Task<string[]> Enviar(string url, WWWForm form)
		{
			try
			{
				using (var cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage respuesta = await cliente.PostAsync(url, new FormUrlEncodedContent(form.campos));
					string texto = await respuesta.Content.ReadAsStringAsync();
					return new[] { texto, respuesta.IsSuccessStatusCode ? null : (int)respuesta.StatusCode + " " + respuesta.ReasonPhrase };
				}
			}
			catch (Exception e) { return new[] { "", e.Message }; }
		}

		internal void Esperar() { tarea.Wait(); }

		public string text { get { return tarea.Result[0]; } }
		public string error { get { return tarea.Result[1]; } }

		public void Dispose() { }
	}

	public static class Social
	{
		class UsuarioLocal : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		internal static readonly SortedDictionary<string, double> progresos = new SortedDictionary<string, double>();

		public static ILocalUser localUser { get; } = new UsuarioLocal();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (localUser.authenticated) progresos[achievementID] = progress;
			callback(localUser.authenticated);
		}

		public static void ShowAchievementsUI()
		{
			Motor.Imprimir("achievements: " + progresos.Count);
			foreach (var logro in progresos)
				Motor.Imprimir("achievement " + logro.Key + ": " + logro.Value + "%" + (logro.Value >= 100 ? " reached" : ""));
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// La escena se carga al final del cuadro
		public static void LoadScene(string sceneName) { Motor.PedirEscena(sceneName); }
	}
}
