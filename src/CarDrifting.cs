using UnityEngine;

public class CarDrifting : MonoBehaviour {
    public bool isGameOver;
    public double earnedMoney;

    // The car's on-screen texts follow the player's saved language choice.
    public string language;

    public void GetLanguage()
    {
        language = PlayerPrefs.GetString("Language");
    }
}
