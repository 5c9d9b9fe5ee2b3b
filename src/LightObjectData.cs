/*
 * Keeps one object alive across scene loads that stores on/off values for twelve light slots and a
 * current light count. Awake keeps the first instance and destroys any later copy, and the
 * accessors read and write the shared array and count directly.
 */
using UnityEngine;

public class LightObjectData : MonoBehaviour
{
    static LightObjectData _LightObjectData = null;
    
    public int lightObjectCount = 0;

    public int[] lightObjectIndex = new int[12];
    private void Awake()
    {
        if (_LightObjectData != null && _LightObjectData != this)
        {
            Destroy(gameObject);
            return;
        }
        _LightObjectData = this;
        DontDestroyOnLoad(this.gameObject);
        // Awake replaces the array, so every slot starts at 0 when the kept instance wakes; slot
        // indexes must stay within 0 to 11.
        lightObjectIndex = new int[12];
    }

    public static LightObjectData Instance
    {
        get
        {
            if ((object)_LightObjectData == null)
            {
                _LightObjectData = new LightObjectData();

            }
            return _LightObjectData;
        }
    }

    public void SetLightObjectIndex(int index, int isOn)
    {
        lightObjectIndex[index] = isOn;
    }

    public int GetLightObjectIndex(int index)
    {
        return lightObjectIndex[index];
    }

    /// <summary>
    /// Zeroes only the slots after count; for count 3, slots 4 to 11 are cleared and slots 0 to 3
    /// keep their values, while a count of 11 or more clears nothing.
    /// </summary>
    public void ResettingLightCount(int count)
    {
        for(int i = count + 1; i < 12; i++)
        {
            lightObjectIndex[i] = 0;
        }
    }

    public void ResettingLightCount()
    {
        for(int i = 0; i < 12; i++)
        {
            lightObjectIndex[i] = 0;
        }
    }

    public void SetNowLightCount(int count)
    {
        lightObjectCount = count;
    }
    public int GetNowLightCount()
    {
        return lightObjectCount;
    }
}
