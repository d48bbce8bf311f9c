/*
 * Drives the level-select screen. Start wires every level button and the back button to one click
 * handler, requests ads, and calls showlock to reveal buttons up to the stored unlock level. A
 * level click stores the chosen number in PlayerPrefs under LevelNumber and calls Loadlevel, which
 * swaps to the loading panel and starts an async load of scene 2. Update then feeds that
 * operation's progress into the loading bar. The back button loads scene 0 directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSlectUI : MonoBehaviour {

    public GameObject AdsManger;

    public GameObject L1Button;
    public GameObject L2Button;
    public GameObject L3Button;
    public GameObject L4Button;
    public GameObject L5Button;
    public GameObject L6Button;
    public GameObject L7Button;
    public GameObject L8Button;
    public GameObject L9Button;
    public GameObject L10Button;


    /// <summary>
    /// Locks start at level 2 because level 1 has no lock; showlock hides Lock2 through LockN for
    /// an unlock level N.
    /// </summary>
    public GameObject Lock2;
    public GameObject Lock3;
    public GameObject Lock4;
    public GameObject Lock5;
    public GameObject Lock6;
    public GameObject Lock7;
    public GameObject Lock8;
    public GameObject Lock9;
    public GameObject Lock10;

    public GameObject BackHomeButton;

    public GameObject LoadingPanel;
    public GameObject LevelSelecPanel ;


    public static int enemynumbers;


    public UIProgressBar _LoadingBar;
    /// <summary>
    /// Assigned only in Loadlevel, and Update reads it whenever loading is true, so loading must
    /// only become true through Loadlevel.
    /// </summary>
    private AsyncOperation AsyOp;
    public bool loading;

    /// <summary>
    /// Starts at 1, but showlock overwrites it with the stored value before it is used.
    /// </summary>
    private int levelID = 1;

    // Use this for initialization
    void Start()
    {
        // All eleven buttons share MyClick, which tells them apart by GameObject name, so every
        // button must carry a distinct name.
        UIEventListener.Get(L1Button).onClick += MyClick;
        UIEventListener.Get(L2Button).onClick += MyClick;
        UIEventListener.Get(L3Button).onClick += MyClick;
        UIEventListener.Get(L4Button).onClick += MyClick;
        UIEventListener.Get(L5Button).onClick += MyClick;
        UIEventListener.Get(L6Button).onClick += MyClick;
        UIEventListener.Get(L7Button).onClick += MyClick;
        UIEventListener.Get(L8Button).onClick += MyClick;
        UIEventListener.Get(L9Button).onClick += MyClick;
        UIEventListener.Get(L10Button).onClick += MyClick;



        UIEventListener.Get(BackHomeButton).onClick += MyClick;
        // DontRequireReceiver means neither message fails if AdsManger has no matching method.
        AdsManger.SendMessage("ShowAdmobBanner", SendMessageOptions.DontRequireReceiver);
		AdsManger.SendMessage("ShowAdmobInter", SendMessageOptions.DontRequireReceiver);
        showlock();
    }
    public void Loadlevel()
    {
        // Setting loading makes Update start polling AsyOp on the next frame. Turning off the
        // select panel hides the level buttons while the load runs.
        loading = true;
        LevelSelecPanel.SetActive(false);
        LoadingPanel.SetActive(true);
        AsyOp = Application.LoadLevelAsync(2);

    }
    public void MyClick(GameObject btn)
    {


        // Names are compared top to bottom. A button whose name matches none of these does
        // nothing, and if two fields share a name the first branch wins.
        if (btn.gameObject.name == L1Button.name)
        {
            // The choice is written before Loadlevel, so it is already stored when the new scene
            // starts loading.
            PlayerPrefs.SetInt("LevelNumber", 1);
            Loadlevel();



        }
        else if (btn.gameObject.name == L2Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 2);
            Loadlevel();

        }
        else if (btn.gameObject.name == L3Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 3);
            Loadlevel();

        }
      else  if (btn.gameObject.name == L4Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 4);
            Loadlevel();

        }
     else   if (btn.gameObject.name == L5Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 5);
            Loadlevel();

        }
     else   if (btn.gameObject.name == L6Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 6);
            Loadlevel();

        }
      else  if (btn.gameObject.name == L7Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 7);
            Loadlevel();

        }
      else  if (btn.gameObject.name == L8Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 8);
            Loadlevel();

        }
      else  if (btn.gameObject.name == L9Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 9);
            Loadlevel();

        }
        else if (btn.gameObject.name == L10Button.name)
        {
            PlayerPrefs.SetInt("LevelNumber", 10);
            Loadlevel();


        }
      else  if (btn.gameObject.name == BackHomeButton.name)
        {

            // Returning home loads scene 0 synchronously, with no loading panel.
            Application.LoadLevel(0);

        }
    }

    void Update()
    {

        if (loading)
        {
            // Dividing by 0.9 stretches the progress so that 0.9 fills the bar; for example,
            // progress 0.45 shows as 0.5.
            _LoadingBar.value = AsyOp.progress / 0.9f;

            if (AsyOp.isDone)
            {

                Application.LoadLevel(2);
            }

        }


    }
    public void showlock()
    {
        // GetInt returns 0 when LeveltoUnlock has never been saved, and 0 falls to the default
        // case below.
        levelID = PlayerPrefs.GetInt("LeveltoUnlock");

        // Logs the raw stored value before it is clamped.
        Debug.Log(PlayerPrefs.GetInt("LeveltoUnlock"));
        // Values above 10 are treated as 10.
        if (levelID > 10)
        {
            levelID = 10;

        }


        // Case N activates buttons 1 to N and hides Lock2 to LockN. Nothing here deactivates a
        // button or shows a lock, so those above N keep the state the scene gave them. For
        // example, a stored 4 shows buttons 1 to 4 and hides Lock2 to Lock4, and leaves Lock5 to
        // Lock10 as they were.
        switch (levelID)
        {



            // Level 1 has no lock object, so only its button is activated.
            case 1:
                L1Button.SetActive(true);

                break;

            case 2:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                Lock2.SetActive(false);
                break;
            case 3:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                L3Button.SetActive(true);
                Lock2.SetActive(false);
                Lock3.SetActive(false);
                break;
            case 4:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                L3Button.SetActive(true);
                L4Button.SetActive(true);

                Lock2.SetActive(false);
                Lock3.SetActive(false);
                Lock4.SetActive(false);
                break;
            case 5:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                L3Button.SetActive(true);
                L4Button.SetActive(true);
                L5Button.SetActive(true);

                Lock2.SetActive(false);
                Lock3.SetActive(false);
                Lock4.SetActive(false);
                Lock5.SetActive(false);
                break;
            case 6:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                L3Button.SetActive(true);
                L4Button.SetActive(true);
                L5Button.SetActive(true);
                L6Button.SetActive(true);

                Lock2.SetActive(false);
                Lock3.SetActive(false);
                Lock4.SetActive(false);
                Lock5.SetActive(false);
                Lock6.SetActive(false);
                break;
            case 7:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                L3Button.SetActive(true);
                L4Button.SetActive(true);
                L5Button.SetActive(true);
                L6Button.SetActive(true);
                L7Button.SetActive(true);

                Lock2.SetActive(false);
                Lock3.SetActive(false);
                Lock4.SetActive(false);
                Lock5.SetActive(false);
                Lock6.SetActive(false);
                Lock7.SetActive(false);
                break;
            case 8:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                L3Button.SetActive(true);
                L4Button.SetActive(true);
                L5Button.SetActive(true);
                L6Button.SetActive(true);
                L7Button.SetActive(true);
                L8Button.SetActive(true);

                Lock2.SetActive(false);
                Lock3.SetActive(false);
                Lock4.SetActive(false);
                Lock5.SetActive(false);
                Lock6.SetActive(false);
                Lock7.SetActive(false);
                Lock8.SetActive(false);
                break;
            case 9:
                L1Button.SetActive(true);
                L2Button.SetActive(true);
                L3Button.SetActive(true);
                L4Button.SetActive(true);
                L5Button.SetActive(true);
                L6Button.SetActive(true);
                L7Button.SetActive(true);
                L8Button.SetActive(true);
                L9Button.SetActive(true);


                Lock2.SetActive(false);
                Lock3.SetActive(false);
                Lock4.SetActive(false);
                Lock5.SetActive(false);
                Lock6.SetActive(false);
                Lock7.SetActive(false);
                Lock8.SetActive(false);
                Lock9.SetActive(false);
                break;
            case 10:
                // Level 10 handles its own button and lock, then jumps to case 9 to unlock levels
                // 1 to 9 as well. A stored 15, clamped to 10, therefore unlocks every level.
                L10Button.SetActive(true);
                Lock10.SetActive(false);
                goto case 9;


            // This covers 0 and negative values. It only writes "StartUP", from which gameplay
            // seeds LeveltoUnlock to 1, and changes no buttons.
            default:
                PlayerPrefs.SetInt("StartUP", 1);
                break;


        }


    }
}
