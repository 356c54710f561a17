using UnityEngine;
using UnityEngine.UI;

public class InfiniteLevelScore : MonoBehaviour
{
    private Text scoreText;
    private float score = 0;
    // Start is called before the first frame update
    void Start()
    {
        scoreText = gameObject.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The score grows by 10 points per second of scaled time, so it freezes while timeScale is
        // 0.
        score = score + (Time.deltaTime * 10);
        scoreText.text = Mathf.Round(score).ToString();
    }
}
