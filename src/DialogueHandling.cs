/*
 * Runs a typed and spoken dialogue cutscene before play. Awake makes the touch-control canvas
 * invisible and untappable. Three seconds after Start the dialogue appears, the listed HUD objects
 * are hidden or faded, and the TypeWriterEffect on the same object types the first line, which is
 * also spoken when the language is English. Each NextButton tap moves the camera through
 * CameraPositioningAccordingToDialogue and shows the next line, and the TypeWriterEffect shows the
 * Next button again when typing ends. After the last line the HUD and controls come back and
 * TempGameManager.CutsceneOver is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Crosstales.RTVoice;
using Crosstales.RTVoice.Model;
using Crosstales.RTVoice.Model.Enum;

public class DialogueHandling : MonoBehaviour {

    public GameObject ImageObj;
    public GameObject TextObj;
    public GameObject NextButtonObj;
    public GameObject HeadingObj;
    public GameObject CameraObjPos;
    public GameObject ControlFreakCanvas;

    /// <summary>
    /// Each line is replaced by localized text before it is shown, so within this class only the
    /// array's length decides how many lines play; it needs at least one entry.
    /// </summary>
    public string[] Text;
    /// <summary>
    /// Index of the line on screen; it goes past Text.Length - 1 only on the closing tap.
    /// </summary>
    [HideInInspector]
    public int Counter;
    TypeWriterEffect typeWriter;

    public GameObject[] ObjectWhichYouWantToDisable;
    public Sprite OkTexture;

    bool Write = true;
    public LayerMask Everything;
    public LayerMask Nothing;
    public GameObject Loading;
    
    void Awake()
    {
        // A transparent canvas still receives raycasts, so the raycaster is switched off as well;
        // both are restored when the dialogue ends.
        ControlFreakCanvas.GetComponentInChildren<GraphicRaycaster>().enabled = false;
        ControlFreakCanvas.GetComponentInChildren<CanvasGroup>().alpha = 0;
    }

    void Start () {

        // The dialogue panel, the first child, stays hidden behind the Loading object for three
        // seconds of scaled time.
        Invoke("AfterLoading", 3);
        transform.GetChild(0).gameObject.SetActive(false);
    }

    void AfterLoading()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        Loading.gameObject.SetActive(false);


        // Objects are handled by name. MiniMapCanvas2D is faded through its CanvasGroup and stays
        // active. In RCCCanvas only the Gas, Brake, Right, Left and Steering Wheel children are
        // made transparent. Every other entry is deactivated, and NextButton reverses each case by
        // the same names.
        for (int i = 0; i < ObjectWhichYouWantToDisable.Length; i++)
        {
            if (ObjectWhichYouWantToDisable[i].gameObject.name == "MiniMapCanvas2D")
            {
                ObjectWhichYouWantToDisable[i].GetComponent<CanvasGroup>().alpha = 0;
            }
            else if (ObjectWhichYouWantToDisable[i].gameObject.name == "RCCCanvas")
            {
                for (int j = 0; j < ObjectWhichYouWantToDisable[i].transform.childCount; j++)
                {
                    if (ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Gas" ||
                        ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Brake" ||
                        ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Right" ||
                        ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Left" ||
                        ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Steering Wheel")
                    {
                        Color temp1 = ObjectWhichYouWantToDisable[i].transform.GetChild(j).GetComponent<Image>().color;
                        temp1.a = 0;
                        ObjectWhichYouWantToDisable[i].transform.GetChild(j).GetComponent<Image>().color = temp1;
                    }

                }
            }
            else
            {
                ObjectWhichYouWantToDisable[i].gameObject.SetActive(false);

            }
        }

        OnAnimation();

        typeWriter = GetComponent<TypeWriterEffect>();
        // Counter is 0 here, so the first slot is overwritten with the level's opening text before
        // typing starts.
        Text[Counter] = BeforeNextLocalization();
        typeWriter.ShowText(Text[Counter], TextObj.GetComponent<Text>());
        StringForSpeaking();

        // Raises the typing object by 25 local units each time AfterLoading runs.
        Vector3 temp2 = typeWriter.transform.localPosition;
        temp2.y = temp2.y + 25;
        typeWriter.transform.localPosition = temp2;
    }

    public void StringForSpeaking()
    {
        // Speech plays only when the current language name is English; other languages get the
        // typed text alone.
        if (Localize.currentLanguage == "English")
        {
            Speaker.Speak(Text[Counter], null, null, true, 1f, 1f, string.Empty, 1f);
        }
    }

    public void NextButton()
    {
        Counter++;
        if (Counter < Text.Length)
        {
            CameraObjPos.GetComponent<CameraPositioningAccordingToDialogue>().NextPosition();

            // OffAnimation also hides the Next button with NextOff, and TypeWriterEffect plays
            // NextOn once the new line is fully typed. The image and heading slide back in after
            // one second.
            OffAnimation();
            Invoke("OnAnimation", 1);

            Text[Counter] = AfterNextLocalization();
            typeWriter.ShowText(Text[Counter], TextObj.GetComponent<Text>());
            StringForSpeaking();
        }
        else
        {
            FPSPlayer.Instance.crosshairEnabled = true;
            if (TutorialHandling.Instance != null)
            {
                TutorialHandling.Instance.ParentTutorialObj.gameObject.SetActive(true);
                TutorialHandling.Instance.MoveTheJoystick = true;
            }
            // Deactivates this object's grandparent, which holds the whole dialogue UI.
            transform.parent.parent.gameObject.SetActive(false);
            for (int i = 0; i < ObjectWhichYouWantToDisable.Length; i++)
            {
                // Undoes AfterLoading by name, with three additions: the ChooseYourControl child
                // of RCCCanvas is activated, Select Difficulty shows only when the DifficultyLevel
                // preference is not 1, and every other entry is activated.
                if (ObjectWhichYouWantToDisable[i].gameObject.name == "MiniMapCanvas2D")
                {
                    ObjectWhichYouWantToDisable[i].GetComponent<CanvasGroup>().alpha = 1;
                }
                else if (ObjectWhichYouWantToDisable[i].gameObject.name == "RCCCanvas")
                {
                    for (int j = 0; j < ObjectWhichYouWantToDisable[i].transform.childCount; j++)
                    {
                        if (ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Gas" ||
                            ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Brake" ||
                            ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Right" ||
                            ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Left" ||
                            ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "Steering Wheel")
                        {
                            Color temp1 = ObjectWhichYouWantToDisable[i].transform.GetChild(j).GetComponent<Image>().color;
                            temp1.a = 1;
                            ObjectWhichYouWantToDisable[i].transform.GetChild(j).GetComponent<Image>().color = temp1;
                        }
                        else if (ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.name == "ChooseYourControl")
                        {
                            ObjectWhichYouWantToDisable[i].transform.GetChild(j).gameObject.SetActive(true);
                        }
                    }
                }
                else if (ObjectWhichYouWantToDisable[i].gameObject.name == "Select Difficulty")
                {
                    if (PlayerPrefs.GetInt("DifficultyLevel") != 1)
                    {
                        ObjectWhichYouWantToDisable[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        ObjectWhichYouWantToDisable[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    ObjectWhichYouWantToDisable[i].gameObject.SetActive(true);
                }
            }
            ControlFreakCanvas.GetComponentInChildren<GraphicRaycaster>().enabled = true;
            TempGameManager.CutsceneOver = true;
            ControlFreakCanvas.GetComponentInChildren<CanvasGroup>().alpha = 1;
        }
        // True on the tap that shows the last line, so the button reads ok one second later. With
        // a single line it is never true, because AfterLoading shows that line and the first tap
        // already takes Counter to 1.
        if (Counter == Text.Length - 1)
        {
            Invoke("ChangeTexture", 1);
        }

        // Runs on every tap; turning the canvas off and on calls OnDisable and then OnEnable on
        // its active components.
        ControlFreakCanvas.gameObject.SetActive(false);
        ControlFreakCanvas.gameObject.SetActive(true);
    }

    void ChangeTexture()
    {
        NextButtonObj.GetComponentInChildren<Localize>().LocalizeText("ok");
    }

    public void OnAnimation()
    {
        ImageObj.GetComponent<Animation>().Play("ImageOn");
        HeadingObj.GetComponent<Animation>().Play("HeadingOn");
    }
    public void OffAnimation()
    {
        ImageObj.GetComponent<Animation>().Play("ImageOff");
        NextButtonObj.GetComponent<Animation>().Play("NextOff");
        HeadingObj.GetComponent<Animation>().Play("HeadingOff");
    }

    /// <summary>
    /// Chooses the opening line's key from the stored LevelSelected value, 1 to 16. Any other
    /// value, including the 0 that GetInt returns for a missing key, gives a single space.
    /// </summary>
    public string BeforeNextLocalization()
    {
        if (PlayerPrefs.GetInt("LevelSelected") == 1)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveloo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 2)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelto");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 3)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveltro");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 4)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelfo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 5)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelfio");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 6)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelso");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 7)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelseo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 8)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveleo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 9)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelno");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 10)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelteo");
        }

        else if (PlayerPrefs.GetInt("LevelSelected") == 11)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelelo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 12)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveltwo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 13)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveltho");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 14)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelforo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 15)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelfifo");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 16)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelsixo");
        }
        else { return " "; }
    }

    /// <summary>
    /// Chooses the key for every later line by level, with the same fallback. Only levels 3 and 4
    /// vary by line: Counter 1 gets one key and each later line another. Other levels repeat one
    /// text for every later line.
    /// </summary>
    public string AfterNextLocalization()
    {
        if (PlayerPrefs.GetInt("LevelSelected") == 1)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelot");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 2)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveltt");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 3)
        {
            if (Counter == 1)
            {
                return TextObj.GetComponent<Localize>().LocalizeText("leveltrt");
            }
            else
            {
                return TextObj.GetComponent<Localize>().LocalizeText("levelttt");
            }
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 4)
        {
            if (Counter == 1)
            {
                return TextObj.GetComponent<Localize>().LocalizeText("levelfot");
            }
            else
            {
                return TextObj.GetComponent<Localize>().LocalizeText("levelfott");
            }
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 5)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelfit");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 6)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelst");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 7)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelset");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 8)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelet");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 9)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelnt");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 10)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveltet");
        }

        else if (PlayerPrefs.GetInt("LevelSelected") == 11)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelelt");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 12)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveltwt");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 13)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("leveltht");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 14)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelfort");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 15)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelfift");
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 16)
        {
            return TextObj.GetComponent<Localize>().LocalizeText("levelsixt");
        }
        else { return " "; }
    }
}
