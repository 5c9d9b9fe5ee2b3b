/*
 * Reads a comma-separated story text asset into a list of display entries and hands them to the
 * story teller, either on start, when a player enters this trigger, or when the opening flag is
 * set. StartStoryTelling checks that the chosen asset exists, and StartStory parses and plays it;
 * the isBegin flag stops any later call from parsing and playing it again. TestCheck picks the
 * per-language array, indexed by the user's language setting, instead of the single asset.
 */
using System.IO;
using System.Collections;
using UnityEngine;

public class ConnectStory : MonoBehaviour {
    public bool autoTrigger = true;
    public bool TestCheck = false;
    public int FontSize = 25;
	
    public TextAsset StoryText;
    public TextAsset[] StoryText1;

    public bool autoStart;
    public bool OpenningStart;
    private bool isBegin;

    private TextReader textReader;
    private ArrayList Text;

    void Start() {
        Text = new ArrayList();

        Collider col = GetComponent<Collider>();
        // Without the opening flag, a collider is required; with none, autoStart is ignored and
        // only a later call can begin the story.
        if(!OpenningStart) {
            if(col != null) {
                if(autoTrigger && !col.isTrigger) {
                    col.isTrigger = true;
                    Debug.Log("isTrigger가 false이기 때문에 자동으로 true로 변경됩니다.");
                }

                textReader = null;
                isBegin = false;

                if(autoStart) {
                    StartStoryTelling();
                }
            }
        }
        else {
            StartStoryTelling();
        }
    }

    void Update() {
        // If the flag was set from the beginning, Start has already played the story, so isBegin
        // blocks this call; clearing the flag stops the check from repeating.
        if(OpenningStart) {
            StartStoryTelling();
            OpenningStart = false;
        }
    }

    void OnTriggerEnter(Collider coll) {
        if(coll.CompareTag("Player")) {
            StartStoryTelling();
            Debug.Log("충돌 확인!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            return;
        }
    }

    public void StartStoryTelling() {
        if(!isBegin) {
            if(TestCheck == false) {
                if(!StoryText) {
                    Debug.LogError("스토리 텍스트가 연결되지 않았습니다.");
                    return;
                }
            }
            else {
                if(!StoryText1[UserData.GetUserLanguage()]) {
                    Debug.LogError("스토리 텍스트가 연결되지 않았습니다.");
                    return;
                }

            }

            StartStory();
        }
    }

    private void StartStory() {
        Data Nodedata = new Data();

        isBegin = true;
        if(TestCheck == false) {
            textReader = new StringReader(StoryText.text);
        }
        else {
            textReader = new StringReader(StoryText1[UserData.GetUserLanguage()].text);
        }
        while(true) {
            string textLine = textReader.ReadLine();
            if(textLine == null) {
                break;
            }

            // ","(쉼표)로 분리해 텍스트 출력.
            string[] elements = textLine.Split(new char[] { ',' });
            // Each line needs at least four fields (text, wait time, alignment code, send type),
            // so the text itself cannot contain a comma. For example, "Hello,1.5,1,0" gives
            // left-aligned Hello with wait 1.5 and send type 0. A code other than 0, 1 or 2 keeps
            // the alignment set by an earlier line.
            if(elements[2] == "0") {
                Nodedata.Type = TextAnchor.MiddleCenter;
            }
            else if(elements[2] == "1") {
                Nodedata.Type = TextAnchor.MiddleLeft;
            }
            else if(elements[2] == "2") {
                Nodedata.Type = TextAnchor.MiddleRight;
            }

            Nodedata.TextString = elements[0];
            // The invariant culture keeps a dot decimal such as 1.5 valid on any device locale.
            Nodedata.WaitTime = float.Parse(elements[1], System.Globalization.CultureInfo.InvariantCulture);
            Nodedata.SendType = int.Parse(elements[3]);

            Text.Add(Nodedata);
        }

        StoryTeller.Instanace.PlayStory(Text, FontSize );
    }
}
