/*
 * Cycles particle animator colours through three fades, starting with StartColor and halted by
 * Stop. Every ChageTime seconds SettingColor starts the fade picked by NowColor: green to red, red
 * to blue, or blue to green. Each fade advances NowColor when it finishes, so NowColor names the
 * next fade to run.
 */
using UnityEngine;
using System.Collections;

public class ChageColorObject : MonoBehaviour {

	public ParticleAnimator [] ColorObject;
	public float ChageTime = 12;
	private int NowColor;
	Coroutine NowCoroutine;
	public int GetNowColor()
	{
		// This reports the last finished fade. After the blue fade NowColor is 2, which returns 1;
		// during the first red fade it returns -1.
		return  NowColor-1;
	}

	public void StartColor()
	{
		NowColor=0;
		StartCoroutine(SettingColor());
	}

	public void Stop()
	{
		if(NowCoroutine != null)
		{
			StopCoroutine(NowCoroutine);
		}
		// StopAllCoroutines also ends the SettingColor loop itself, which NowCoroutine does not
		// track.
		StopAllCoroutines();
	}

	IEnumerator SettingColor()
	{
		if(NowColor == 3)
		{
			NowColor=0;
		}
		
		if(NowColor == 0)
		{
			NowCoroutine = StartCoroutine(ColorChageRed());
			
		}
		else if(NowColor == 1)
		{
			NowCoroutine = StartCoroutine(ColorChageBlue());
			
		}
		else
		{
			NowCoroutine = StartCoroutine(ColorChageGr());
		}
		yield return new WaitForSeconds(ChageTime);
		StartCoroutine(SettingColor());
	}
	
	IEnumerator ColorChageRed()
	{
		// i falls by 0.01 per frame, so a fade lasts about a hundred frames, and each animator's
		// colours are rewritten on every frame.
		for(float i=1; i>=0; i-=0.01f)
		{
			for(int z=0; z<ColorObject.Length; z++)
			{
				Color [] newColors =ColorObject[z].colorAnimation;
				// Only the first four colorAnimation entries are written, so each array needs at
				// least four.
				for(int j=0; j<4; j++)
				{
					newColors[j] = new Color(1-i, i,0);;
				}
				ColorObject[z].colorAnimation = newColors; 
				
			}
			yield return 0;
		}
		NowColor =1;
	}
	IEnumerator ColorChageBlue()
	{
		for(float i=1; i>=0; i-=0.01f)
		{
			for(int z=0; z<ColorObject.Length; z++)
			{
				Color [] newColors =ColorObject[z].colorAnimation;
				for(int j=0; j<4; j++)
				{
					newColors[j] = new Color(i, 0, 1-i);;
				}
				ColorObject[z].colorAnimation = newColors; 
			}
			yield return 0;
		}
		NowColor = 2;
	}
	IEnumerator ColorChageGr()
	{
		for(float i=1; i>=0; i-=0.01f)
		{
			for(int z=0; z<ColorObject.Length; z++)
			{
				Color [] newColors =ColorObject[z].colorAnimation;
				for(int j=0; j<4; j++)
				{
				   newColors[j] = new Color(0, 1-i, i);
				}
				ColorObject[z].colorAnimation = newColors; 
				
			}
			yield return 0;
		}
		NowColor =3;
	}
}
