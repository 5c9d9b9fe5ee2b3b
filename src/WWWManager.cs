/*
 * A coroutine Start loads an asset bundle from cache or download, instantiates its first asset as
 * a hidden background under the stage-select canvas, and hands it to Mgr.Back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WWWManager : MonoBehaviour {
	public StageSelectMgr Mgr;
	// Use this for initialization
	IEnumerator Start() {
		// The cache is keyed by URL and version, so version 0 reuses any cached copy.
		WWW www = WWW.LoadFromCacheOrDownload("https://cdn.example/bundles/op.1",0);

		// 読み込み完了するまで待つ
		yield return www;

		// 読み込みなどでエラーがあったら表示する
		if (www.error != null) {
			Debug.Log("EWQEWQ");
			www.Dispose();
			yield break;
		}

		// アセットバンドルを取得
		AssetBundle bundle = www.assetBundle;

		// アセットバンドル内のアセットを取得する
		Object[] assets = bundle.LoadAllAssets<UnityEngine.Object>();
		// Throws if the bundle is empty or its first asset is no GameObject.
		GameObject background = (GameObject) Instantiate(assets[0]);
		background.name = "RawImage";
		background.transform.SetParent(GameObject.Find("Canvas(StageSelect)").transform);
		background.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
		background.GetComponent<RectTransform>().localRotation = Quaternion.identity;
		background.GetComponent<RectTransform>().offsetMax= new Vector2(7,24);
		background.GetComponent<RectTransform>().offsetMin = new Vector2(7,24);
		background.SetActive(false);
		Mgr.Back = background;


		// ロードしアセットを開放する
		// falseは、まだ読み込んでいるアセットは開放しない
		// trueにするとすべて開放する
		bundle.Unload(false);
		www.Dispose();
	}
}
