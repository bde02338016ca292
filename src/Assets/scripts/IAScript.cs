using UnityEngine;

public class IAScript : MonoBehaviour {
	
	//referencias a las animaciones
	public ManejadorAnimacionesScript manejadorAnimacionesJugadorCancha;
	
	//referencia a los botones
	public Transform jugadorBotones;
	
	//calcular el cambio de direccion, controlar el jugador
	private int direccionNueva;
	public int[] direcciones;
	
	//referencia a los enemigos y el spawn
	public Transform[] enemigos;
	public float tiempoEsperaSpawn;
	private float tiempoTranscurridoSpawn;
	private float[] posicionesX = new float[]{-7.28f, -6.24f, -5.2f, -4.16f, -3.12f, -2.08f, -1.04f, 0f}; 
	private float posicionY = -5.5f;
	
	//aqui se guardaran las posiciones que se usaron
	private int[] posicionesUsadas = new int[]{-1, -1, -1, -1};
		
	//se mueve el balon por las barras, referencia a balon y rebotes
	public MoverBalonScript moverBalon;
	public float tiempoEsperaMoverBalon;
	private float tiempoTranscurridoMoverBalon;
	
	private bool rebotoBalon;
	private int numRegresosBarraAmarilla = -1;
	private int numRegresosBarraVerde;
	private int numRegresosBarraAzul;
	private int numRegresosBarraRojo;
	public bool aumentarVelocidad;
	public bool disminuirVelocidad;
	public bool permitirCambioVelocidadEnemigos = true;
	public bool testing;
	public Transform[] cambiosVelocidad;
	public int maxNumRebotes;
	private int numMaximoVelocidadesEnemigo = 5;
	
	//cuenta regresiva de juego
	public float tiempoDeJuego = 30;
	public int maxNumEnemigos = 4;
	
	//Para efecto de celebracion o abatimiento
	private bool detener;
	private float tiempoTranscurrido;
	public ArcoScript arco;
	
	//referencia a los textos de las barras
	public GUIText[] textosBarras;
	
	//referencia al sonido
	public ManejadorAudiosScript audios;
	
	public Transform puntoPelota;

	// Use this for initialization
	void Awake()
	{
		numRegresosBarraAmarilla++;
		
		//setear el color de los uniformes del jugadora acuerdo a los comprados usando
		VariablesGlobalesScript.colorChimpunJugador = VariablesGlobalesScript.colorChimpunUsando;
		VariablesGlobalesScript.colorPeloJugador = VariablesGlobalesScript.colorPeloUsando;
		VariablesGlobalesScript.colorPoloJugador = VariablesGlobalesScript.colorPoloUsando;
		VariablesGlobalesScript.colorShortJugador = VariablesGlobalesScript.colorShortUsando;
		
		//setear el nivel de colores de los enemigos a aparecer, tiempo de juego, y velocidad de los enemigos
		if(VariablesGlobalesScript.nivel == 0)
		{
			tiempoDeJuego = 25;
			VariablesGlobalesScript.colorPeloEnemigo = 0;
			VariablesGlobalesScript.colorPoloEnemigo = 3;
			VariablesGlobalesScript.colorShortEnemigo = 3;
		}
		
		if(VariablesGlobalesScript.nivel == 1)
		{
			tiempoDeJuego = 35;
			VariablesGlobalesScript.colorPeloEnemigo = 1;
			VariablesGlobalesScript.colorPoloEnemigo = 1;
			VariablesGlobalesScript.colorShortEnemigo = 2;
		}
		
		if(VariablesGlobalesScript.nivel == 2)
		{
			tiempoDeJuego = 40;
			VariablesGlobalesScript.colorPeloEnemigo = 4;
			VariablesGlobalesScript.colorPoloEnemigo = 2;
			VariablesGlobalesScript.colorShortEnemigo = 2;
		}	
		
		if(VariablesGlobalesScript.nivel == 3)
		{
			tiempoDeJuego = 45;
			VariablesGlobalesScript.colorPeloEnemigo = 8;
			VariablesGlobalesScript.colorPoloEnemigo = 5;
			VariablesGlobalesScript.colorShortEnemigo = 3;
		}	
		
		if(VariablesGlobalesScript.nivel == 4)
		{
			tiempoDeJuego = 50;
			VariablesGlobalesScript.colorPeloEnemigo = 2;
			VariablesGlobalesScript.colorPoloEnemigo = 3;
			VariablesGlobalesScript.colorShortEnemigo = 0;
		}		
		
		if(VariablesGlobalesScript.nivel == 5)
		{
			tiempoDeJuego = 55;
			VariablesGlobalesScript.colorPeloEnemigo = 7;
			VariablesGlobalesScript.colorPoloEnemigo = 5;
			VariablesGlobalesScript.colorShortEnemigo = 3;
		}	
		
		if(VariablesGlobalesScript.nivel == 6)
		{
			tiempoDeJuego = 60;
			VariablesGlobalesScript.colorPeloEnemigo = 3;
			VariablesGlobalesScript.colorPoloEnemigo = 5;
			VariablesGlobalesScript.colorShortEnemigo = 5;
		}	
		
		if(VariablesGlobalesScript.nivel == 7)
		{
			tiempoDeJuego = 65;
			VariablesGlobalesScript.colorPeloEnemigo = 8;
			VariablesGlobalesScript.colorPoloEnemigo = 2;
			VariablesGlobalesScript.colorShortEnemigo = 2;
			numMaximoVelocidadesEnemigo = 6;
		}
		
		if(VariablesGlobalesScript.nivel == 8)
		{
			tiempoDeJuego = 70;
			VariablesGlobalesScript.colorPeloEnemigo = 9;
			VariablesGlobalesScript.colorPoloEnemigo = 6;
			VariablesGlobalesScript.colorShortEnemigo = 1;
			numMaximoVelocidadesEnemigo = 6;			
		}
		
		
		VariablesGlobalesScript.tiempoRestante = tiempoDeJuego.ToString("0.00");
		
		
		
		//Preparar la ia para el nivel
		
		//quitar el rebote del balon
		moverBalon.colisionoBalon = false;
		direccionNueva = 1;
		detener = false;
		tiempoTranscurrido = 0;
		
		//variables de configuracion dependiendo del nivel
		if(VariablesGlobalesScript.nivel < 2) maxNumEnemigos = 2;
		if(VariablesGlobalesScript.nivel == 2) maxNumEnemigos = 3;
		if(VariablesGlobalesScript.nivel >= 3) maxNumEnemigos = 4;
		if(VariablesGlobalesScript.nivel >= 6) maxNumEnemigos = 5;
	}
	
	// Update is called once per frame
	void Update () {
		
		//si el juego no esta en pausa
		if(!VariablesGlobalesScript.pausa)
		{
			if(!detener)
			{
				SpawnEnemigos();
				MoverJugadorAreaBarras();
				MoverBalonAreaBarras();
				RebotarBalonAreaBarras();
				cambiarVelocidadEnemigos();
			}
			controlarTiempo();
			
		}
	}
	
	public void BotonArriba()
	{
		direccionNueva = direcciones[0];
	}
	
	public void BotonDerecha()
	{
		direccionNueva = direcciones[1];
	}
	
	public void BotonAbajo()
	{
		direccionNueva = direcciones[2];
	}
	
	public void BotonIzquierda()
	{
		direccionNueva = direcciones[3];
	}
	
	public void BotonFlechaDerecha()
	{
		if(jugadorBotones.localPosition.x + 1.04f < 3.5f)
		jugadorBotones.position = new Vector3(jugadorBotones.position.x + 1.04f, jugadorBotones.position.y, 0);		
	}
	
	public void BotonFlechaIzquierda()
	{
		if(jugadorBotones.localPosition.x -1.04f > -3.8)
		jugadorBotones.position = new Vector3(jugadorBotones.position.x - 1.04f, jugadorBotones.position.y, 0);
	}
	
	private void controlarTiempo()
	{
		tiempoTranscurrido += Time.deltaTime;
		
		if(tiempoTranscurrido >= tiempoDeJuego)
		{
			VariablesGlobalesScript.tiempoRestante = "0.00";
			detener = true;
			arco.iniciar = true;
			tiempoDeJuego = 4000000f;
			
			moverBalon.detener = true;
		}
		//si se le agregan tiempos extras se van mostrando
		if(tiempoDeJuego < 390000)
		VariablesGlobalesScript.tiempoRestante = (tiempoDeJuego - tiempoTranscurrido).ToString("0.00");
	}
	
	
	private void cambiarVelocidadEnemigos()
	{
		//NOTA: la velocidad de los enemigos se aplica en EnemigoScript y el spawn en AjustarVelocidad
		if(permitirCambioVelocidadEnemigos)
		{
			//aumentar la velocidad de los enemigos
			if(aumentarVelocidad)
			{
				aumentarVelocidad = false;
				
				if(VariablesGlobalesScript.velocidadEnemigos < numMaximoVelocidadesEnemigo)
				{
					VariablesGlobalesScript.velocidadEnemigos++;
					this.AjustarVelocidad();
					Instantiate(cambiosVelocidad[0]);
				}
			}
			
			//disminuir la velocidad de los enemigos
			if(disminuirVelocidad)
			{
				disminuirVelocidad = false;
				
				if(VariablesGlobalesScript.velocidadEnemigos > 1)
				{
					VariablesGlobalesScript.velocidadEnemigos--;
					this.AjustarVelocidad();
					Instantiate(cambiosVelocidad[1]);
				}
			}
		}
	}
	
	private void AjustarVelocidad()
	{
		if(VariablesGlobalesScript.velocidadEnemigos == 2)
		tiempoEsperaSpawn = 1f;
		if(VariablesGlobalesScript.velocidadEnemigos == 3)
		tiempoEsperaSpawn = 0.7f;
		if(VariablesGlobalesScript.velocidadEnemigos == 4)
		tiempoEsperaSpawn = 0.5f;
		if(VariablesGlobalesScript.velocidadEnemigos == 5)
		tiempoEsperaSpawn = 0.42f;
		if(VariablesGlobalesScript.velocidadEnemigos == 6)
		tiempoEsperaSpawn = 0.36f;
	}
	
	private void SpawnEnemigos()
	{
		tiempoTranscurridoSpawn += Time.deltaTime;
		
		if(tiempoTranscurridoSpawn >= tiempoEsperaSpawn)
		{
			posicionesUsadas = new int[]{-1, -1, -1, -1}; 
			LlenarPosicionesUsadas();
			this.ActivarEnemigos(UnityEngine.Random.Range(1, maxNumEnemigos));
			
			tiempoTranscurridoSpawn = 0;
		}
	}
	
	
	private void LlenarPosicionesUsadas()
	{
		int posicion = UnityEngine.Random.Range(0, 8);

		for (int i = 0; i < posicionesUsadas.Length; i++) 
		{
			while(PosicionUsada(posicion))
			{
				posicion = UnityEngine.Random.Range(0, 8);
			}
		}
	}
	private bool PosicionUsada(int posicion)
	{
		bool usada = true;
		
		//recorrer el vector de enteros que son las posiciones
		for (int i = 0; i < posicionesUsadas.Length; i++) 
		{
			if(posicionesUsadas[i] == posicion)
			{
				usada = true;
				break;
			}
			else
			{
				usada = false;
			}
		}
		
		//si esa posicion nunca se ha usado guardarla
		if(!usada)
		{
			for (int i = 0; i < posicionesUsadas.Length; i++) 
			{
				if(posicionesUsadas[i] == -1)
				{
					posicionesUsadas[i] = posicion;
					//salir del for
					break;
				}
			}
		}
		
		return usada;
	}
	
	private void ActivarEnemigos(int numEnemigos)
	{
		for (int i = 0; i < numEnemigos; i++) 
		{
			var enemigo = Instantiate(enemigos[0]);
			enemigo.position = new Vector3(posicionesX[posicionesUsadas[i]], posicionY, 0);

			enemigo.GetComponent<EnemigoScript>().pelota = puntoPelota;			
		}
	}
	
	private void MoverJugadorAreaBarras()
	{
		if(manejadorAnimacionesJugadorCancha.direccionNueva != direccionNueva)
		{
			//resetear animacion
			manejadorAnimacionesJugadorCancha.resetear = true;
			//cambiar direccion
			manejadorAnimacionesJugadorCancha.direccionNueva = direccionNueva;
		}
	}
	
	private void MoverBalonAreaBarras()
	{
		tiempoTranscurridoMoverBalon += Time.deltaTime;
		
		if(this.tiempoTranscurridoMoverBalon >= tiempoEsperaMoverBalon)
		{
			tiempoTranscurridoMoverBalon = 0;
			
			//sacar un color de barra aleatorio
			int colorBarra = UnityEngine.Random.Range (1, 5);
			if(testing) colorBarra = 1;
			//quitar todas las barras anteriores para que la pelota no avance
			moverBalon.barraAmarilla = false;
			moverBalon.barraAzul = false;
			moverBalon.barraRojo = false;
			moverBalon.barraVerde = false;
			
			if(colorBarra == 1)
			{
				moverBalon.barraAmarilla = true;
				moverBalon.posicionInicial = true;
				moverBalon.avanzar = true;
			}
			
			if(colorBarra == 2)
			{
				moverBalon.barraAzul = true;
				moverBalon.posicionInicial = true;
				moverBalon.avanzar = true;
				
			}
			if(colorBarra == 3)
			{
				moverBalon.barraRojo = true;
				moverBalon.posicionInicial = true;
				moverBalon.avanzar = true;
				
			}
			if(colorBarra == 4)
			{
				moverBalon.barraVerde = true;
				moverBalon.posicionInicial = true;
				moverBalon.avanzar = true;
				
			}
			
		}
		
	}
	
	private void RebotarBalonAreaBarras()
	{
		//revisar si el balon llego al limite y rebotar
		if(moverBalon.colisionoBalon)
		{
			//evitar choques infinitos mientras la pelota colicione con el limite de la barra
			if(!rebotoBalon)
			{
				bool colicion = false;//si la direccion y la barra estan colicionando le dara un valor verdadero, no es la mejor manera de hacerlo
				
				//direccion 1 y barra amarilla
				if(direccionNueva == 1)
				{
					if(moverBalon.barraAmarilla)
					{
						numRegresosBarraAmarilla++;
						colicion = true;
						
					}
					else
					{
						colicion = false;
					}
				}
				//direccion 2 y barra roja
				if(direccionNueva == 2)
				{
					if(moverBalon.barraRojo)
					{
						colicion = true;
						numRegresosBarraRojo++;
						
					}
					else
					{
						colicion = false;
					}
				}
				
				//direccion 3 y barra azul
				if(direccionNueva == 3)
				{
					if(moverBalon.barraAzul)
					{
						colicion = true;
						numRegresosBarraAzul++;
						
					}
					else
					{
						colicion = false;
					}
				}
				
				//direccion 4 y barra verde
				if(direccionNueva == 4)
				{
					if(moverBalon.barraVerde)
					{
						colicion = true;
						numRegresosBarraVerde++;
						
					}
					else
					{
						colicion = false;
					}
				}
							
				//con las direcciones correctas
				if(colicion)
				{
					audios.EmpezarPase();//sonido
					VariablesGlobalesScript.pasesDados++;
					
					//resetear la animacion del jugador
					manejadorAnimacionesJugadorCancha.resetear = true;
					
					moverBalon.regresar = true;
					moverBalon.avanzar = false;
					
					//si una barra supera el maximo de rebotes disminuye la velocidad
					
					if(numRegresosBarraAmarilla > maxNumRebotes){ numRegresosBarraAmarilla = 0; disminuirVelocidad = true; }
					if(numRegresosBarraRojo 	> maxNumRebotes){ numRegresosBarraRojo = 0; disminuirVelocidad = true; }
					if(numRegresosBarraAzul 	> maxNumRebotes){ numRegresosBarraAzul = 0; disminuirVelocidad = true; }
					if(numRegresosBarraVerde 	> maxNumRebotes){ numRegresosBarraVerde = 0; disminuirVelocidad = true; }
					
					//mandar al GUI la informacion
					textosBarras[0].text = numRegresosBarraAmarilla.ToString();
					textosBarras[1].text = numRegresosBarraRojo.ToString();
					textosBarras[2].text = numRegresosBarraAzul.ToString();
					textosBarras[3].text = numRegresosBarraVerde.ToString();
				}
				else
				{
					//sonido
					audios.EmpezarErrado();//sonido
					moverBalon.avanzar = false;
					moverBalon.regresarEsquina = true;
					if(VariablesGlobalesScript.velocidadEnemigos < numMaximoVelocidadesEnemigo)
					aumentarVelocidad = true;
				}
				
				rebotoBalon = true;
			}
		}
		else
		{
			//funcion para evitar los infinitos rebotes
			rebotoBalon = false;
		}
	}
	
	public void FinalNivelExito()
	{
		//guadar datos de acuerdo a la cantidad de balones que se metieron.
		if(VariablesGlobalesScript.nivel > 0)
		{
			VariablesGlobalesScript.puntajeActual += (int)Mathf.Abs(VariablesGlobalesScript.enemigosDestruidos/VariablesGlobalesScript.velocidadEnemigos * VariablesGlobalesScript.nivel) + VariablesGlobalesScript.pasesDados;
		}
		else
		{
			VariablesGlobalesScript.puntajeActual += (int)Mathf.Abs(VariablesGlobalesScript.enemigosDestruidos/VariablesGlobalesScript.velocidadEnemigos * 0.5f) + VariablesGlobalesScript.pasesDados;
		}
		
		//reseteo de variables para jugar varias veces en juegos de nivel diferentes
		VariablesGlobalesScript.enemigosDestruidos = 0;
		VariablesGlobalesScript.velocidadEnemigos = 1; 	//resetear la velocidad si gana un nivel.
		VariablesGlobalesScript.abrirPNLInicio = false;
		VariablesGlobalesScript.numRegalosPresionados = 0;
		VariablesGlobalesScript.porcentajeSuerte = 0.5f;
		VariablesGlobalesScript.jugadorPerdioBalon = false;
		VariablesGlobalesScript.pasesDados = 0;
		
		//desbloquear los logros
		if(VariablesGlobalesScript.nivel == 0) ServiciosScript.servicios.DesbloquearLogro(1, 100);
		if(VariablesGlobalesScript.nivel == 1) ServiciosScript.servicios.DesbloquearLogro(2, 100);
		if(VariablesGlobalesScript.nivel == 2) ServiciosScript.servicios.DesbloquearLogro(3, 100);
		if(VariablesGlobalesScript.nivel == 3) ServiciosScript.servicios.DesbloquearLogro(4, 100);
		if(VariablesGlobalesScript.nivel == 4) ServiciosScript.servicios.DesbloquearLogro(5, 100);
		if(VariablesGlobalesScript.nivel == 5) ServiciosScript.servicios.DesbloquearLogro(6, 100);
		if(VariablesGlobalesScript.nivel == 6) ServiciosScript.servicios.DesbloquearLogro(7, 100);
		if(VariablesGlobalesScript.nivel == 7) ServiciosScript.servicios.DesbloquearLogro(8, 100);
		if(VariablesGlobalesScript.nivel == 8) ServiciosScript.servicios.DesbloquearLogro(9, 100);
		
		//Subir el nivel
		VariablesGlobalesScript.nivel++;
	}
	
	public void FinalNivelFracasoRepetir()
	{
		VariablesGlobalesScript.abrirPNLInicio = false;
		VariablesGlobalesScript.enemigosDestruidos = 0;
		VariablesGlobalesScript.velocidadEnemigos = 1; 	//resetear la velocidad si pierde un nivel.		
		VariablesGlobalesScript.numRegalosPresionados = 0;
		VariablesGlobalesScript.jugadorPerdioBalon = false;
		VariablesGlobalesScript.pasesDados = 0;
	}
}
