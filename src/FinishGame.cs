/*
 * Ends play by setting the flashlight manager's speed to 100, playing this object's audio, then
 * loading scene 0 seven seconds later.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class FinishGame : MonoBehaviour
{
    public FlashlightManager fm;
    public void Finish() 
    {
        fm.speed = 100;
        GetComponent<AudioSource>().Play();
        Invoke("GoToMenu", 7);
    }

    void GoToMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
