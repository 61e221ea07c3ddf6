using UnityEngine;

public class ScoreManager : MonoBehaviour {
    public static ScoreManager instance;

    // Created once by SingletonPersistanceClass and kept across scenes.
    void Awake() {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// The coins are kept under "ludomainscore", the key that MenuHandler.Start shows.
    /// </summary>
    public int GetCurrentScore() {
        return PlayerPrefs.GetInt("ludomainscore");
    }

    public void IncreaseCurrentScore(int value) {
        PlayerPrefs.SetInt("ludomainscore", GetCurrentScore() + value);
    }

    public void DecreaseCurrentScore(int value) {
        PlayerPrefs.SetInt("ludomainscore", GetCurrentScore() - value);
    }
}
