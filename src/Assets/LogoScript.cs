/*
 * Counts TiempoDelay down every frame and loads the Menu scene once it reaches zero. AnimarTexto,
 * called from outside, starts the text animation and sound separately.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoScript : MonoBehaviour {

    public float TiempoDelay;
    public Animator animacionTexto;

    public AudioSource audioSonido;
    private bool timing = true;

    public void AnimarTexto(){
        animacionTexto.SetBool("Iniciar", true);
        audioSonido.Play();
    }



    void Update () {
        if(timing)
        {
            TiempoDelay -= Time.deltaTime;

            if(TiempoDelay <= 0)
            {
                SceneManager.LoadScene("Menu");
                timing = false;
            }
        }
    }

}
