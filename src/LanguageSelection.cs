using UnityEngine;

/// <summary>
/// Fills a popup list with the known languages and switches the active language when one is picked.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		// If no languages are known, the list keeps its existing items, but the change handler
		// below is still attached.
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);

			mList.value = Localization.language;
		}

		EventDelegate.Add(mList.onChange, OnChange);
	}

	/// <summary>
	/// UIPopupList.current is the list raising onChange, so this reads the picked item.
	/// </summary>
	void OnChange () { Localization.language = UIPopupList.current.value; }
}
