/*
 * Menu button handlers: one loads the "Tutorial" scene, the other quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    public void StartBtn(){
        Debug.Log("Start");
        SceneManager.LoadScene("Tutorial");
    }

    public void ExitBtn(){
        Debug.Log("Exit");
        Application.Quit();
    }
}
