/*
 * Caps the frame rate at 60. On 16:9 or 4:3 screens at least 1280 wide, it switches to fullscreen
 * at 1280x720 or 1280x960, and other aspect ratios are left alone.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour {

	float deltaTime = 0.0f;
	float screenWidth;
	float screenHeight;

	void Awake (){
		screenWidth = UnityEngine.Screen.width;
		screenHeight = UnityEngine.Screen.height;
		Application.targetFrameRate = 60;
	}

	void Start () {
		//9:16 16:9 비율 맞추기
		if(UnityEngine.Screen.width*9 == UnityEngine.Screen.height*16)
		{
			if (screenWidth >= 1280 && screenHeight >= 720) {
				Screen.SetResolution(1280, 720, true);
			}
			else{
				Screen.SetResolution(UnityEngine.Screen.width, UnityEngine.Screen.height, true);
			}
		}	
		//3:4 4:3 비율 맞추기
		else if(UnityEngine.Screen.width*3 == UnityEngine.Screen.height*4)
		{
			if (screenWidth >= 1280 && screenHeight >= 960) {
				Screen.SetResolution(1280, 960, true);
			}
			else{
				Screen.SetResolution(UnityEngine.Screen.width, UnityEngine.Screen.height, true);
			}	
		}		
	}
}
