using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 여러 컴포넌트에서 사용될 수 있다고 판단되는 함수들을 모아 놓은 스크립트
/// </summary>
public class Utility : MonoBehaviour {

    private static Utility _instance;
    private Shader transparent;

    public static Utility Instance {
        get {
            if(_instance == null) {
                Debug.LogError("유틸리티 스크립트가 없습니다. (GameManager에 Utility 스크립트를 연결하세요.)");
            }
            return _instance;
        }
    }
    void Awake() {
        _instance = this;
    }

    void Start() {
        transparent = Shader.Find("Legacy Shaders/Transparent/Diffuse");
        if(!transparent) {
            Debug.LogError("[Utility]투명 쉐이더를 찾지 못했습니다.");
        }
    }

    public IEnumerator DisapearObject(GameObject target, float time = 2.5f, float startDelay = 0.0f) {
        yield return new WaitForSeconds(startDelay);
        Material targetMaterial = target.GetComponent<Renderer>().material;
        targetMaterial.shader = this.transparent;
        //쉐이더의 알파값을 조절하기 위해 start로부터 얼마만큼 느린 속도로 변하게 할 수 있는 reduceAlpha값을 선언합니다.
        Color startColor = targetMaterial.GetColor("_Color");
        float reduceAlpha = startColor.a * 0.1f;
        //점점 사라지는 효과를 냅니다.
        for(int i = 0;i < 10;i++) {
            targetMaterial.color = new Color(startColor.r,startColor.g,startColor.b,startColor.a - reduceAlpha * i);
            yield return new WaitForSeconds(time * 0.1f);
        }
        Destroy(target);
    }
}
