/*
 * Runs one password-cracking level: a soldier walks to a table, then the player spins a colour
 * wheel, picks the matching coloured button to reveal a password, and types it on an on-screen
 * keyboard to win or lose. Time starts frozen, and walking, coroutine waits and the wheel all
 * depend on something setting Time.timeScale back to 1, such as cross or Resume. The colour puzzle
 * and the password share RandomNumber: it first holds the colour index and is then overwritten
 * with the password index. Pause, win and lose panels all freeze time and switch the music through
 * setsound.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PassCrack : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the current level's controller; a later instance
    /// replaces it.
    /// </summary>
    public static PassCrack Instance;
    public GameObject PassPanel, PuzzlePanle;
    public GameObject circle;
    public GameObject btnSpin, soldier, table;
    public GameObject btnLogin;
    public GameObject pausePanel;
    public GameObject winPanel;
    public GameObject LosePanel;
    public GameObject LoadingScreen;
    public GameObject Status;
    public GameObject tellPanel;
    public GameObject btnFind;
    public GameObject btnEnter;
    public GameObject keyboard;
    public GameObject description;

    public GameObject[] btnquest;
    public Text txtWrite;
    public Text txtChance;
    public Text txtFind;
    public Text txtColor;
    public Text txtStatus;
    public Text txtPass;

    /// <summary>
    /// Wrong colour picks allowed before losing, reset to 2 in Start.
    /// </summary>
    private int chance;
    private int RandomNumber;

    private float dist;
    private bool walk;

    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Invoke and WaitForSeconds run on scaled time, so SetWalkTrue does not fire until
        // timeScale is raised, for example by cross.
        Time.timeScale = 0;
        chance = 2;
        walk = false;
        Invoke("SetWalkTrue", 1);
        setsound("game");
    }

    void SetWalkTrue()
    {
        walk = true;
        soldier.GetComponent<Animation>().CrossFade("walk");
    }

    // Update is called once per frame
    void Update()
    {
        if (walk)
        {
            soldier.transform.LookAt(table.transform.position);
            // The move is scaled by deltaTime at one unit per second, and deltaTime is zero while
            // paused.
            soldier.transform.Translate(transform.forward * Time.deltaTime);
            dist = Vector3.Distance(soldier.transform.position, table.transform.position);
            // Stopping within 1.5 units keeps the soldier from reaching the table's centre;
            // reaching it shows the login button only once because walk is cleared.
            if (dist < 1.5f)
            {
                walk = false;
                soldier.GetComponent<Animation>().CrossFade("idle");
                btnLogin.SetActive(true);
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape opens the pause menu only when no pause, win or lose panel is showing, and it
            // closes the pause menu only if that menu is open.
            if (!pausePanel.activeInHierarchy && !winPanel.activeInHierarchy && !LosePanel.activeInHierarchy)
            {
                Pause();
            }
            else if (pausePanel.activeInHierarchy)
            {
                Resume();
            }
        }
    }

    public void Login()
    {
        PassPanel.SetActive(true);
        btnLogin.SetActive(false);

    }

    public void Buttons(string get)
    {
        txtWrite.text = txtWrite.text + get;
        // Stays true after any non-empty key string is appended, so Enter appears on the first key
        // press.
        if(txtWrite.text != string.Empty)
        {
            btnEnter.SetActive(true);
        }

    }

    public void backspace()
    {
        // Enter is hidden only when backspace is pressed while the text is already empty; deleting
        // the last character leaves it visible.
        if(txtWrite.text != string.Empty)
        {
            txtWrite.text = txtWrite.text.Remove(txtWrite.text.Length - 1);
        }
        else
        {
            btnEnter.SetActive(false);
        }
    }


    public void FindPassbtn()
    {
        PassPanel.SetActive(false);
        PuzzlePanle.SetActive(true);
        // Colour buttons stay hidden until Spin, so they cannot be picked before the wheel runs.
        QuestButtons(false);
        btnFind.SetActive(false);
        txtChance.text = "Spin the Wheel and Find the Color";
    }


    public void EnterPass()
    {
        // txtPass holds the word chosen in QuestBtn, so the typed text must match it exactly,
        // including case.
        if(txtWrite.text == txtPass.text)
        {
            StartCoroutine(Show("win"));
        }

        else
        {
            StartCoroutine(Show("lose"));
        }
        PassPanel.SetActive(false);
    }

    IEnumerator Show(string what)
    {
        yield return new WaitForSeconds(1f);
        PassPanel.SetActive(false);
        PuzzlePanle.SetActive(false);
        Status.SetActive(true);
        if (what == "win")
        {
            int lvl = PlayerPrefs.GetInt("lvl");
            // Progress only advances from the highest unlocked level: with lvl 2, clearing scene 3
            // saves 3, while replaying scene 2 leaves it at 2.
            if (lvl + 1 == SceneManager.GetActiveScene().buildIndex)
                PlayerPrefs.SetInt("lvl", (lvl + 1));
            txtStatus.text = "Password Cracked Successfully!";
            yield return new WaitForSeconds(3f);
            winPanel.SetActive(true);
            Time.timeScale = 0;
            setsound("pannel");
        }
        else if (what == "lose")
        {
            txtStatus.text = "Sorry! Try Again.";
            yield return new WaitForSeconds(3f);
            LosePanel.SetActive(true);
            Time.timeScale = 0;
            setsound("pannel");
        }
    }

    public void Pause()
    {
        pausePanel.SetActive(true);
        Time.timeScale = 0;
        setsound("pannel");
    }

    public void Resume()
    {
        pausePanel.SetActive(false);
        Time.timeScale = 1;
        setsound("game");
    }

    public void Next()
    {
        PlayerPrefs.SetInt("next", 1);
        // The "next" flag is written before loading so the following scene can read it.
        Application.LoadLevel(Application.loadedLevel + 1);
        LoadingScreen.SetActive(true);
    }

    public void Replay()
    {
        LoadingScreen.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Home()
    {
        LoadingScreen.SetActive(true);
        Application.LoadLevel(0);
    }

    void QuestButtons(bool what)
    {
        for (int a = 0; a < btnquest.Length; a++)
        {
            btnquest[a].SetActive(what);
        }
    }
    public void Spin()
    {
        circle.GetComponent<Rotate>().enabled = true;
        QuestButtons(true);

        // Buttons are visible but not clickable while the wheel turns; OnAnimaStop re-enables
        // them.
        for (int a = 0; a < btnquest.Length; a++)
        {
            btnquest[a].GetComponent<Button>().enabled = false;
        }
        btnSpin.SetActive(false);
    }

    public void OnAnimaStop()
    {
        txtChance.text = string.Empty;
        for (int a = 0; a < btnquest.Length; a++)
        {
            btnquest[a].GetComponent<Button>().enabled = true;
        }
        // Range with int bounds excludes 4, giving 0 to 3; each value matches a btnquest index,
        // which QuestBtn compares against.
        RandomNumber = Random.Range(0, 4);
        if (RandomNumber == 0)
        {
            txtColor.text = "Red";
            txtColor.color = Color.red;
        }
        else if (RandomNumber == 1)
        {
            txtColor.text = "Green";
            txtColor.color = Color.green;
        }
        else if (RandomNumber == 2)
        {
            txtColor.text = "Blue";
            txtColor.color = Color.blue;
        }
        else if(RandomNumber == 3)
        {
            txtColor.text = "Yellow";
            txtColor.color = Color.yellow;
        }
        txtFind.text = "Find this color: ";
        txtChance.text = ("Chances Left: " + chance);
    }

    public void QuestBtn(int get)
    {
        // Chance is reduced on every pick, including the correct one.
        chance--;
        Debug.Log(chance);
        txtChance.text = ("Chances Left: " + chance);
        QuestButtons(true);
        // The picked button is hidden so it cannot be chosen twice.
        btnquest[get].SetActive(false);


        if (get == RandomNumber)
        {
            tellPanel.SetActive(true);
            // The colour index is no longer needed, so RandomNumber is reused to pick one of four
            // passwords.
            RandomNumber = Random.Range(0, 4);
            if (RandomNumber == 0)
            {
                txtPass.text = "alpha";
            }
            else if (RandomNumber == 1)
            {
                txtPass.text = "squad";
            }
            else if (RandomNumber == 2)
            {
                txtPass.text = "lucky";
            }
            else if (RandomNumber == 3)
            {
                txtPass.text = "revenge";
            }
        }
        else if(chance == 0)
        {
            StartCoroutine(Show("lose"));
            for (int a = 0; a < btnquest.Length; a++)
            {
                btnquest[a].GetComponent<Button>().enabled = false;
            }
        }
    }


    public void btnOkay()
    {
        tellPanel.SetActive(false);
        PassPanel.SetActive(true);
        PuzzlePanle.SetActive(false);
        keyboard.SetActive(true);
    }

    /// <summary>
    /// Closing the description is what first restores timeScale to 1, which lets the delayed walk
    /// begin.
    /// </summary>
    public void cross()
    {
        description.SetActive(false);
        Time.timeScale = 1;
    }


    //--------------AUDIO PART GOES HERE-----------------
    public AudioSource camera;
    public AudioClip gameplaysound;
    public AudioClip pannelsound;

    /// <summary>
    /// Any other string leaves the current clip unchanged but still restarts it.
    /// </summary>
    void setsound(string play)
    {
        if (play == "game")
        {
            camera.clip = gameplaysound;
        }
        else if (play == "pannel")
        {
            camera.clip = pannelsound;
        }
        camera.Play();
    }
    //--------------AUDIO PART ENDS-----------------
}
