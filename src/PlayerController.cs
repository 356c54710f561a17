/*
 * Runs the player through a level. It moves right at a fixed rate, rises while W or any touch is
 * held, sinks otherwise, and shrinks steadily from hunger. Cookies grow it and add coins; enemies
 * or shrinking to scale 1.3 end the run, and a win totem completes the level. Death and win freeze
 * time, show a menu and persist progress through SaveData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

[RequireComponent(typeof(AudioSource))]
public class PlayerController : MonoBehaviour
{
    public AudioSource eatSound;
    public AudioSource boomSound;
    public AudioSource winSound;
    public AudioSource tapSound;
    public ParticleSystem cookieCrumPS;
    public bool getHungry = true;
    public bool IsInfiniteLevel;
    GameObject deadMenu;
    GameObject winMenu;
    Animator anim;
    public Text coins;
    Image healthBar;
    Image infinityBar;
    int highestInfiniteScore;
    float sizeToCut;
    float immortalityTime = 5f;
    Rigidbody rb;
    int coinsValue;
    int AdCountdown;
    bool pause;
    int coinsAtStart;
    bool isImmortal;
    bool nearCookie;
    GameObject InfinityShield;

    void Awake()
    {
        // Time.timeScale survives scene loads, so a level reloaded after Die or Win would
        // otherwise start frozen.
        Time.timeScale = 1;
        rb = GetComponent<Rigidbody>();
        anim = GetComponentsInChildren<Animator>()[0];
        // Objects are found by name before they are deactivated, since GameObject.Find cannot see
        // inactive ones.
        infinityBar = GameObject.Find("InfiniteShieldValue").GetComponent<Image>();
        InfinityShield = GameObject.Find("InfiniteShield");
        InfinityShield.SetActive(false);
        deadMenu = GameObject.Find("DeadMenu");
        winMenu = GameObject.Find("WinMenu");
        deadMenu.SetActive(false);
        winMenu.SetActive(false);
        coinsValue = LocalData.Load().Coins;
        AdCountdown = LocalData.Load().AdCd;
        highestInfiniteScore = LocalData.Load().HighestScoreInfiniteLevel;
        // Die uses this snapshot to drop the coins picked up during a failed normal level.
        coinsAtStart = coinsValue;
        coins.text = coinsValue.ToString();
        healthBar = GameObject.Find("HpBarValue").GetComponent<Image>();
        healthBar.fillAmount = 1;
        // Saving at once records this scene as LastPlayedLevel as soon as it opens.
        SaveData(null);
    }

    void FixedUpdate()
    {

        if (getHungry) GetHungry();

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s the push is 120 minus
        // the current velocity, which damps speed instead of letting it build.
        if (Input.GetKey(KeyCode.W) || Input.touchCount > 0) gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 6000 * Time.deltaTime - gameObject.GetComponent<Rigidbody>().velocity);
        else gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.down * 6000 * Time.deltaTime - gameObject.GetComponent<Rigidbody>().velocity);
        // The target is always 10 units ahead and the step is capped at 15 * deltaTime (0.3 per
        // 0.02 s step), so horizontal speed stays constant.
        if (!pause) transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x + 10, transform.position.y, 0), 15 * Time.deltaTime);
        if (transform.localScale.x <= 1.3f) Die();
    }

    // Update is called once per frame
    void Update()
    {
        if (isImmortal)
        {
            immortalityTime = immortalityTime - Time.deltaTime;
            // The bar drains from full to empty over the 5 s shield.
            infinityBar.fillAmount = immortalityTime / 5;
            if (immortalityTime < 0)
            {
                infinityBar.fillAmount = 1;
                InfinityShield.SetActive(false);
                SetImmortal(false);
                immortalityTime = 0;
            }
        }

    }

    void GetHungry()
    {
        // The fill maps scale 1.3 to empty and 6.3 to full; at 0.3 per second, a scale of 5
        // reaches 1.3 after about 12.3 s.
        healthBar.fillAmount = (transform.localScale.x - 1.3f) / 5;
        sizeToCut = -0.3f * Time.deltaTime;
        transform.localScale = transform.localScale + new Vector3(sizeToCut, sizeToCut, sizeToCut);
    }

    void GetBigger(float deltaTime)
    {
        transform.localScale = new Vector3(transform.localScale.x + 1, transform.localScale.y + 1, transform.localScale.z + 1);
    }

    void ToggleGetHungry()
    {
        getHungry = !getHungry;
    }
    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "Enemy":
                if (isImmortal) break;
                boomSound.Play();
                Die();
                break;

            case "WinTotem":
                Win();
                break;

            case "OtherPlayerTriggers":
                // Each entry flips hunger, so a second entry turns it back on.
                ToggleGetHungry();
                break;
            case "Cookie":
                // The eat trigger fires only from the Animator's Open state.
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("Open")) anim.SetTrigger("AteCookie");
                nearCookie = false;
                anim.SetBool("NearCookie", nearCookie);
                // Growing by 1 raises the health bar by 0.2, one fifth of its range.
                transform.localScale = new Vector3(transform.localScale.x + 1, transform.localScale.y + 1, transform.localScale.z + 1);
                other.gameObject.SetActive(false);
                eatSound.Play();
                cookieCrumPS.Play();
                coinsValue += 10;
                coins.text = coinsValue.ToString();
                break;
            case "PremCookie":
                // Premium cookies add 25 coins but no size.
                coinsValue += 25;
                coins.text = coinsValue.ToString();
                other.gameObject.SetActive(false);
                eatSound.Play();
                break;
        }

    }

    private void OnTriggerExit(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "NearCookie":
                nearCookie = false;
                anim.SetBool("NearCookie", nearCookie);
                break;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "NearCookie":
                nearCookie = true;
                anim.SetBool("NearCookie", nearCookie);
                break;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.tag == "Walls") tapSound.Play();
    }

    public void Die()
    {
        pause = true;
        Time.timeScale = 0;
        boomSound.Play();
        deadMenu.SetActive(true);
        if (IsInfiniteLevel)
        {
            // InfiniteLevelScore writes this text as a rounded whole number, so int.Parse can read
            // it.
            int score = int.Parse(GameObject.Find("InfiniteScoreText").GetComponent<Text>().text);
            if(score > highestInfiniteScore ) highestInfiniteScore = score;
            GameObject.Find("HighestScoreValue").GetComponent<Text>().text = highestInfiniteScore.ToString();
            GameObject.Find("InfiniteScoreValue").GetComponent<Text>().text = score.ToString();
        }
        if (!IsInfiniteLevel)
        {
            AdCountdown++;
            // Normal levels drop the coins earned in this attempt; the infinite level keeps them.
            coinsValue = coinsAtStart;
        }
        SaveData(null);
    }


    private void Win()
    {
        winSound.Play();
        pause = true;
        Time.timeScale = 0;
        winMenu.SetActive(true);
        // The build index serves as the level number that HighestWonLevel and the 1 to 18 menu
        // buttons use.
        int completedLevel = SceneManager.GetActiveScene().buildIndex;
        AdCountdown++;
        SaveData(completedLevel);
        
    }

    public void Revive()
    {
        // Scale 5 puts the health bar at (5 - 1.3) / 5 = 0.74.
        transform.localScale = new Vector3(5f, 5f, 5f);
        immortalityTime = 5f;
        SetImmortal(true);
        deadMenu.SetActive(false);
        pause = false;
        Time.timeScale = 1;

    }

    public void SetImmortal(bool immortal)
    {
        isImmortal = immortal;
        InfinityShield.SetActive(immortal);
    }

    private void SaveData(int? level)
    {
        // Reloading the save and changing only these fields keeps the skins and audio flags that
        // other scripts wrote.
        UserData data = LocalData.Load();
        if (SceneManager.GetActiveScene().name != "InfiniteLevel")
        {
            data.LastPlayedLevel = SceneManager.GetActiveScene().buildIndex;
        }
        data.AdCd = AdCountdown;
        data.Coins = coinsValue;
        if(IsInfiniteLevel) { 
            int score = int.Parse(GameObject.Find("InfiniteScoreText").GetComponent<Text>().text);
            if(score > data.HighestScoreInfiniteLevel) { 
                data.HighestScoreInfiniteLevel = score;
            }
        }
        // HighestWonLevel only rises, so replaying an earlier level leaves it unchanged.
        if(level != null && data.HighestWonLevel < level) data.HighestWonLevel = (int)level;
        // Each normal-level death and each win adds one, so the 30th such event shows an ad and
        // restarts the count.
        if (data.AdCd >= 30)
        {
            AdPlay.ShowAd();
            data.AdCd = 0;
            AdCountdown = 0;
        }
        LocalData.Save(data);
    }

}
