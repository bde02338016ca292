// Stand-in of the game's leaderboard server (the game's server can't be had here): a small HTTP server on
// 127.0.0.1 only, serving the two paths that LeaderBoardPHPScript posts to. The scores posted to
// BeatInsertarLeaderBoard.php (nickusuario, puntaje) are kept in memory; BeatCargarLeaderBoard.php answers
// them best first as records "nick*score}". The game's fixed host reaches it through the standard proxy
// setting: http_proxy=http://127.0.0.1:PORT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class ServidorLeaderBoard
{
	readonly List<KeyValuePair<string, int>> puntajes = new List<KeyValuePair<string, int>>();
	TcpListener escucha;

	public int Puerto { get { return ((IPEndPoint)escucha.LocalEndpoint).Port; } }

	static void Main(string[] args)
	{
		var servidor = new ServidorLeaderBoard();
		servidor.Iniciar(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("leaderboard server on 127.0.0.1:" + servidor.Puerto);
		Task.Delay(-1).Wait();
	}

	public void Iniciar(int puerto)
	{
		escucha = new TcpListener(IPAddress.Loopback, puerto);
		escucha.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient cliente = await escucha.AcceptTcpClientAsync();
				_ = Task.Run(() => Atender(cliente));
			}
		});
	}

	void Atender(TcpClient cliente)
	{
		using (cliente)
		using (NetworkStream red = cliente.GetStream())
		{
			var lector = new StreamReader(red, Encoding.UTF8);
			string[] pedido = (lector.ReadLine() ?? "").Split(' ');
			int largo = 0;
			string linea;
			while (!string.IsNullOrEmpty(linea = lector.ReadLine()))
				if (linea.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) largo = int.Parse(linea.Substring(15).Trim());
			var cuerpo = new char[largo];
			for (int leido = 0; leido < largo;) leido += lector.Read(cuerpo, leido, largo - leido);
			Dictionary<string, string> campos = new string(cuerpo).Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(c => c.Split('=')).ToDictionary(c => WebUtility.UrlDecode(c[0]), c => WebUtility.UrlDecode(c.Length > 1 ? c[1] : ""));
			string ruta = pedido.Length > 1 ? pedido[1] : "";
			string estado = "200 OK", respuesta = "";
			if (ruta.EndsWith("/LEADER/BeatInsertarLeaderBoard.php") && campos.ContainsKey("nickusuario") && int.TryParse(campos.GetValueOrDefault("puntaje"), out int puntaje))
				lock (puntajes) puntajes.Add(new KeyValuePair<string, int>(campos["nickusuario"], puntaje));
			else if (ruta.EndsWith("/LEADER/BeatCargarLeaderBoard.php"))
				lock (puntajes) respuesta = string.Concat(puntajes.OrderByDescending(p => p.Value).Select(p => p.Key + "*" + p.Value + "}"));
			else estado = "404 Not Found";
			byte[] datos = Encoding.UTF8.GetBytes(respuesta);
			byte[] cabecera = Encoding.ASCII.GetBytes("HTTP/1.1 " + estado + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + datos.Length + "\r\nConnection: close\r\n\r\n");
			red.Write(cabecera, 0, cabecera.Length);
			red.Write(datos, 0, datos.Length);
		}
	}
}
