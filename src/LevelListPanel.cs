/*
 * Tints the button of the player's current level and loads the room scene on request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelListPanel : MonoBehaviour
{
    public int currnetLevel;
    public Color currentButtonColor;
    public Image currentLevelButton;

    public IntVariable level;
    void Start()
    {
        currnetLevel = level.Value;
        // Looks up a scene object named after the level, so level 3 looks for "Level3".
        currentLevelButton = GameObject.Find($"Level{currnetLevel}").GetComponent<Image>();

        currentLevelButton.color = new Color(0, 255, 255, 1);
    }

    public void LoadRoomGame()
    {
        SceneManager.LoadScene("RoomGame");
    }
}
