/*
 * Fires rings of bullets. BulletSetting stores the pattern and starts BulletStart. Each cycle,
 * BulletStart spawns bulletCount bullets spaced evenly around a circle under temp and pushes them
 * outward. It then waits cycleTime, repeating until bulletCycleCount reaches 0.
 */
using UnityEngine;
using System.Collections;

public class B_BulletGenerator : MonoBehaviour {
	public int bulletCount = 10;
	public GameObject bullet;
	public GameObject temp;
	public int bulletCycleCount;
	public float cycleTime;
	public float speed;
	public float TestZ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BulletSetting(int _bulletCount, int _cycleCount, float _cycleTime, float _bulletSpeed)
	{
		bulletCount = _bulletCount;
		bulletCycleCount = _cycleCount;
		cycleTime = _cycleTime;
		speed = _bulletSpeed;
		StartCoroutine(BulletStart());
	}

	IEnumerator BulletStart()
	{
		while(bulletCycleCount > 0)
		{
			for(int i = 0;i<bulletCount;i++)
			{
				GameObject bulletCreate = (GameObject)Instantiate(bullet, gameObject.transform.position, Quaternion.identity);
				bulletCreate.transform.parent = temp.transform;
				// Bullet i aims at angle 2πi/bulletCount in the XY plane with -TestZ on z. With 4
				// bullets, i = 1 gets force (0, speed, -TestZ) and a z rotation of 0.
				bulletCreate.GetComponent<Rigidbody>().AddForce(new Vector3(speed*Mathf.Cos(2*Mathf.PI*i/bulletCount), speed*Mathf.Sin(Mathf.PI*i*2/bulletCount), -TestZ));
				bulletCreate.transform.Rotate(new Vector3(0, 0, (360*i/bulletCount)-90));
			}
			bulletCycleCount--;
			yield return new WaitForSeconds(cycleTime);
		}
	}
}
