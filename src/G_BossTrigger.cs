/*
 * One-shot arena trigger: the first Player entry closes the wall, silences the music, schedules
 * bgmStart 2 s later and starts the boss sequence in story or non-story mode according to
 * StoryTeller's flag.
 */
using UnityEngine;

public class G_BossTrigger : MonoBehaviour {

    public G_BossManager gBossMgr;
    public GameObject _wall;
    public bool isStory = true;
    private bool isOn = true;
    public AudioClip bgmStart;
    // Use this for initialization
    void Start()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    void OnTriggerEnter(Collider other)
    {
        if (isOn)
        {
            if (other.gameObject.CompareTag("Player"))
            {
                _wall.SetActive(true);
                NewSoundMgr.instance.PlayBgm(null);
                // Invoke finds bgmChange by name, so renaming that method stops the music change
                // without any error.
                Invoke("bgmChange", 2f);
                if(StoryTeller.Instanace.isStory)
                {
                    // Check is set only in story mode, so the manager's OffStory handler starts
                    // the fight only in this case.
                    gBossMgr.Check = true;
                    StartCoroutine(gBossMgr.BossTriggerStart(true));
                }
                else if(!StoryTeller.Instanace.isStory)
                    StartCoroutine(gBossMgr.BossTriggerStart(false));

                // Cleared after the first Player entry, so entering again does nothing.
                isOn = false;
            }
        }
    }

    void bgmChange()
    {
        NewSoundMgr.instance.PlayBgm(bgmStart);
    }
}
