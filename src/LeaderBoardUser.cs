using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the Text fields one leaderboard row fills in; LeaderBoard sets all four.
/// </summary>
public class LeaderBoardUser : MonoBehaviour
{
    public Text petName;
    public Text rank;
    public Text level;
    public Text experience;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
