using UnityEngine;

public class AnimacionesScript : MonoBehaviour
{
    //dibujos de la parte del cuerpo: por color, direccion (arriba, lado, abajo) y estado
    public Sprite[] estados;
    public int numEstados = 4;
    public int numDirecciones = 3;
    public float tiempoEntreEstados = 12f;
    public bool bucle = true;
    public bool pausa;
    public bool resetear;
    public bool seDetuvo;

    private int color;
    private int direccion = 1;
    private int estadoActual;
    private float tiempoTranscurrido;

	// Update is called once per frame
	void Update () {
        if (resetear)
        {
            estadoActual = 0;
            tiempoTranscurrido = 0;
            resetear = false;
            Dibujar();
        }

        //avanzar al siguiente estado al ritmo de tiempoEntreEstados (estados por segundo)
        if (!pausa && !seDetuvo)
        {
            tiempoTranscurrido += Time.deltaTime;
            if (tiempoTranscurrido >= 1 / tiempoEntreEstados)
            {
                tiempoTranscurrido = 0;
                if (estadoActual < numEstados - 1)
                {
                    estadoActual++;
                }
                else if (bucle)
                {
                    estadoActual = 0;
                }
                Dibujar();
            }
        }
	}

    public void cambiarColorDireccion(int colorNuevo, int direccionNueva)
    {
        color = colorNuevo;
        cambiarDireccion(direccionNueva, direccionNueva == 4);
    }

    public void cambiarDireccion(int direccionNueva, bool rotado)
    {
        direccion = direccionNueva;
        GetComponent<SpriteRenderer>().flipX = rotado;
        Dibujar();
    }

    private void Dibujar()
    {
        //la direccion 4 usa los dibujos de lado volteados
        int numDireccion = (direccion == 4 ? 2 : direccion) - 1;
        GetComponent<SpriteRenderer>().sprite = estados[(color * numDirecciones + numDireccion) * numEstados + estadoActual];
    }
}
