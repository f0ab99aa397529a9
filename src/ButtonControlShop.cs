/*
 * Loads the scene whose name is stored in sceneNumber when ChangeScene runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonControlShop : MonoBehaviour
{
    public string sceneNumber;
   
    public void ChangeScene()
    {
        SceneManager.LoadScene(sceneNumber);
    }
}
