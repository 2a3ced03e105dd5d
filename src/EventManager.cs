/*
 * Tracks score and a timer for the running level and switches UI panels: Level1 is won at 10000
 * points and Level2 when a 100-second countdown reaches zero, while hiding moveButtons through
 * GameOver brings up the restart panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using UnityEngine.UI;

public class EventManager : MonoBehaviour
{
    public GameObject restartTable;
    public GameObject moveButtons;
    public GameObject winTable;
    public Text text;
    string sceneName;
    int score;
    float timer = 100f;

    // Use this for initialization
    void Start()
    {
        sceneName = Application.loadedLevelName;
        Time.timeScale = 1f;
        Appodeal.show(1);
    }

    // Update is called once per frame
    void Update()
    {
        // The scene name is checked every frame, and scenes with any other name update nothing
        // here.
        if (Application.loadedLevelName == "Level1")
        {
            text.text = "SCORE " + score.ToString();

            if (score >= 10000)
            {
                Win();
            }

            else
                restartTable.SetActive(!moveButtons.activeSelf);
        }

        if (Application.loadedLevelName == "Level2")
        {
            // The countdown pauses while the move buttons are hidden.
            if (moveButtons.activeSelf)
                timer -= Time.deltaTime;
            text.text = "Time " + timer.ToString("0 sec.");
            if (timer <= 0f)
            {
                Win();
            }

            else
                restartTable.SetActive(!moveButtons.activeSelf);

        }

    }

    public void AddScore(int points)
    {
        score += points;
    }



    public void GameOver()
    {
        moveButtons.SetActive(false);
    }


    public void Win()
    {
        // A timeScale of zero freezes physics and deltaTime; Menu sets it back, and after Restart
        // it is reset when Start runs in the reloaded scene.
        Time.timeScale = 0;
        winTable.SetActive(true);
    }

    public void Restart()
    {
        Appodeal.show(1);
        SceneManager.LoadScene(Application.loadedLevelName);
    }

    public void Menu()
    {
        Time.timeScale = 1;
        Appodeal.show(1);
        SceneManager.LoadScene("Menu");
    }
}
