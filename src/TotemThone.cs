/*
 * Makes a thorn that drops to y -3.85 in 0.5 s, then slides sideways while spinning 20 degrees per
 * frame, and is destroyed 6 s after Start. Its AudioSource ends up muted unless the game's sound
 * effects are on and use3DSound is set.
 */
using UnityEngine;

public class TotemThone : MonoBehaviour 
{
    GameObject gameManager;
    public bool use3DSound = true;
    public float speed = 0.5f;
    float rotateY;
    bool isActivate;
    int dir = 1;
    GameObject lamp;

    Rigidbody rig;
	void Start () 
    {

        rotateY = 0;
        gameManager = GameObject.Find("GameManager");
        lamp = GameObject.Find("Lamp");
        if (gameManager.GetComponent<GameManager>().isEnableSE() == false ||
            use3DSound == false)
            gameObject.GetComponent<AudioSource>().mute = true;


        ActivateStart();
        dir = lamp.transform.position.x - transform.position.x > 0 ? 1 : -1;
        rig = GetComponent<Rigidbody>();
        rig.velocity = Vector3.zero;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x, -3.85f, transform.position.z), "easetype", iTween.EaseType.easeInQuad,
            "time", 0.5f, "oncomplete", "endFall"));
        Destroy(gameObject, 6.0f);

          
	}
	
	void Update () 
    {
       
        transform.rotation = Quaternion.Euler(new Vector3(0, rotateY, 0));
        rotateY = (rotateY+20) % 360;
	}

    private void ActivateStart()
    {
        if (gameManager.GetComponent<GameManager>().isEnableSE() == true && use3DSound == true)
            gameObject.GetComponent<AudioSource>().mute = false;        
    }

    
  
   
        
        
    void endFall()
    {
        Vector3 dest = lamp.transform.position - transform.position;
       
        // dest is the lamp's offset from the thorn, not the lamp's position. With the lamp 2 units
        // to the right, the target x is 100, approached at 1 unit per second.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(dest.x*50, transform.position.y, transform.position.z), "easetype", iTween.EaseType.linear,
            "speed", 1.0f));
    }
   
}
