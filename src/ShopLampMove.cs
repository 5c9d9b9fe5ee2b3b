/*
 * Animates a lamp preview in the shop. StartLamp removes gameplay components and caches the
 * Rigidbody. Each StartLampUpdate call then pushes the lamp one way until its local z passes a
 * bound, and reverses it. Every call also advances two counters that periodically fire a tweened
 * light effect and make the lamp hop. ReSetting returns the lamp to its start point and clears
 * effects left under the shared parent.
 */
using UnityEngine;
using System.Collections;

public class ShopLampMove : MonoBehaviour {

    public GameObject LightEff;
    public GameObject JumpEff;
    public GameObject ObjectHit;

    Rigidbody body;

    private int Count;
    private int JumpCount;

    public int playerLifeCount = 3;

    private int Dir;



    // Use this for initialization
    void Start()
    {
        Dir = 0;
    }

    public void ReSetting()
    {
        // This start point lies between the two z bounds, and Dir 0 moves first toward the 0.67
        // bound.
        transform.localPosition = new Vector3(0, 0, -0.5f);
        Count = 0;
        JumpCount = 0;
        Dir = 0;
        for (int a = 0; a < transform.parent.childCount; a++)
        {
            // Effects are found by name, which works because Bull renames each clone to its
            // prefab's name.
            if (transform.parent.GetChild(a).name == LightEff.name || transform.parent.GetChild(a).name == JumpEff.name)
            {
                DestroyObject(transform.parent.GetChild(a).gameObject);
            }
        }
    }

    public void StartLampUpdate()
    {
        if (Dir == 0)
        {
            RightMove();
        }
        else if (Dir == 1)
        {
            LeftMove();
        }
    }
    public void StartLamp()
    {

        if (GetComponent<LampInfo>() != null)
        {
            DestroyObject(GetComponent<LampInfo>());
        }
        if (GetComponent<TestController>() != null)
        {
            DestroyObject(GetComponent<TestController>());
        }
        if (GetComponent<LampMoveManager>() != null)
        {
            DestroyObject(GetComponent<LampMoveManager>());
        }
        if (GetComponent<LampHpCreate>() != null)
        {
            DestroyObject(GetComponent<LampHpCreate>());
        }
        if (GetComponent<CreateBoneLamp>() != null)
        {
            DestroyObject(GetComponent<CreateBoneLamp>());
        }
        if (GetComponent<Animator>() != null)
        {
            DestroyObject(GetComponent<Animator>());
        }
        if (GetComponent<AudioListener>() != null)
        {
            DestroyObject(GetComponent<AudioListener>());
        }

       
        // StartLampUpdate relies on this cached body, so StartLamp must run first.
        body = GetComponent<Rigidbody>();
        Dir = 0;
    }

    void RightMove()
    {
        // VelocityChange adds 0.01 to the x velocity on each call regardless of mass, so speed
        // builds up: 10 calls give 0.1.
        body.AddForce(new Vector3(0.01f, 0, 0), ForceMode.VelocityChange);
        if (transform.localPosition.z >= 0.67f)
        {
            Dir = 1;
        }


        RightRotan();//좌우회전
    }
		void LeftMove()
		{
        body.AddForce(new Vector3(-0.01f, 0, 0), ForceMode.VelocityChange);
        
        if(transform.localPosition.z <= -0.69f){
							Dir = 0;
						}
        LeftRotan();//좌우 회전
		}

		void RightRotan()
		{
        Bull();
        Jump();
        
		}
		void LeftRotan()
		{
        Bull();
        Jump();
		}

		void EndMove()
		{
				if(Dir == 0)
				{
						LeftMove();
				}
				else if(Dir == 1)
				{
						RightMove();
				}
		}

		void Bull()
		{
				Count ++;

				// Fires on every 130th call to Bull, then resets the count.
				if(Count == 130)
				{
						GameObject Light1 = (GameObject)Instantiate(LightEff, transform.position, Quaternion.identity);

						
						// Cuts off the "(Clone)" suffix that Instantiate adds, so ReSetting can
						// match the name.
						string[] Name = Light1.name.Split('(');
						Light1.name = Name[0];
						Light1.transform.parent = this.transform.parent;
						Hashtable hash = new Hashtable();
						hash.Add("position", new Vector3(-5.3f, 0, transform.position.z));
						hash.Add("easetype", iTween.EaseType.linear);
						hash.Add("onupdatetarget", gameObject);
						hash.Add("oncompletetarget", gameObject);
						// iTween calls EndBullet on this lamp when the 2 second move ends; the
						// effect itself is destroyed just after, at 2.1 seconds.
						hash.Add("oncomplete", "EndBullet");
						hash.Add("time", 2f);
						DestroyObject(Light1, 2.1f);
						iTween.MoveTo(Light1, hash);
						Count = 0; 
				}
		}
		void EndBullet()
		{
				// The hit effect appears at the tween's end point and is removed after 1.4
				// seconds.
				GameObject hitEffect = (GameObject)Instantiate(ObjectHit, new Vector3(-5.3f, 0, transform.position.z), Quaternion.identity);
				DestroyObject(hitEffect, 1.4f);
		}
		void Jump()
		{
				//점프점프
				JumpCount++;
				if (JumpCount == 250)
				{
                // Every 250th call sets an upward speed of 3 and keeps the horizontal velocity.
                body.velocity = new Vector3(body.velocity.x, 3.0f, body.velocity.z);
				JumpCount = 0;
				}
		}
}
