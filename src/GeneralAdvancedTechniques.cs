/*
 * On start, fades two avatar objects and a panel, with all their children, to transparent over one
 * second and back, repeating forever.
 */
using UnityEngine;

public class GeneralAdvancedTechniques : MonoBehaviour
{
  public GameObject avatarRecursive,avatar2dRecursive;
public RectTransform wingPersonPanel,textField;

    void Start(){
       LeanTween.alpha(avatarRecursive,0f,1f).setRecursive(true).setLoopPingPong();
        LeanTween.alpha(avatar2dRecursive,0f,1f).setRecursive(true).setLoopPingPong();
        LeanTween.alpha(wingPersonPanel,0f,1f).setRecursive(true).setLoopPingPong();
    }
}
