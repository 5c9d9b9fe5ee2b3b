// Stand-in for the MediaPlayerCtrl video player plug-in: plain. Play prints "[Video] play <file>" and marks
// the player playing; nothing is decoded or shown.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public string m_strFileName;

    public bool IsPlaying { get; private set; }

    public void Play()
    {
        Debug.Log("[Video] play " + m_strFileName);
        IsPlaying = true;
    }
}
