/*
 * Fills the result screen's text values from Statistics.I.getResult(). GUI_result_placeElements
 * creates and assigns these GUIText references and then calls init, so the fields are null until
 * that happens. In unlimited mode the total and best rows show times instead of scores.
 */
using UnityEngine;

[System.Serializable]
public class GUI_result_JS : MonoBehaviour
{
    public GUIText objectsAffectedTitle;
    public GUIText objectsAffected;
    public GUIText objectsDestroyedTitle;
    public GUIText objectsDestroyed;
    public GUIText totalTitle;
    public GUIText total;
    public GUIText bestResultTitle;
    public GUIText bestResult;
    public GUIText totalScore;
    private Statistics userStatistics;
    private Result values;
    public void init()
    {
        values = Statistics.I.getResult();
        objectsAffected.text = values.affectedObjects.ToString() + "/" + values.countOfObjects.ToString();
        objectsDestroyed.text = values.destroysedObjects.ToString();
        bool ru = SceneManager.I.ru;
        // Unlimited mode swaps the score labels for light-blue time labels and formats the values
        // as minutes:seconds.
        if (SceneManager.I.unlimitedMode) {
            if (ru) totalTitle.text = "Время:";
            else totalTitle.text = "Time:";
            totalTitle.color = new Color(0.2f, 0.8f, 1f, 1f);
            total.text = parseTime(values.time_);
            total.color = new Color(0.2f, 0.8f, 1f, 1f);
            if (ru) bestResultTitle.text = "Лучшее время:";
            else bestResultTitle.text = "Best time:";
            bestResult.text = parseTime(values.bestTime);
        }
        else {
            total.text = values.score.ToString();
            bestResult.text = values.bestScore.ToString();
        }
    }
    public string parseTime(int val)
    {
        // Splits seconds into minutes and remainder: for 125 this gives 2 and 5, returned as
        // "02:05".
        int i = val / 60;
        int k = val % 60;

        return i.ToString("#00") + ":" + k.ToString("00");

    }
    public void Update()
    {
        // Escape leaves the result screen for the play screen, the same as the continue button.
        if (Input.GetKeyDown(KeyCode.Escape))
            GUI_manager.I.getPlay();
    }
}
