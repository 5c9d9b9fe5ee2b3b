/*
 * Recycles a group of floor slices. Once two slices have broken, it rebuilds them and moves the
 * group to just right of a sibling chosen in turn. In phase 2 it also decides whether the group's
 * light energy appears.
 */
using UnityEngine;

public class floorSet : MonoBehaviour
{
	private int destroyedSliceNum;
    private Transform parent;
    private int childCount;
    /// <summary>
    /// Static, so all floor sets share one rotating index. Each Start sets it back to 5.
    /// </summary>
    private static int lastIndex = 5;

    // LightEnergy
    private GameObject lightEnergy;
    private Vector3 lightEnergyStartPos;
    private BatBoss batBoss;

    float distanceBetweenFloorSet = 3.635f;

    // Use this for initialization
    void Start()
    {
        lastIndex = 5;// floor set의 갯수
        destroyedSliceNum = 0; 
        parent = transform.parent;
        childCount = transform.parent.childCount;
        lightEnergy = transform.FindChild("LightEnergy").gameObject;
        lightEnergyStartPos = lightEnergy.transform.localPosition;
        batBoss = StageData.Instance.data[0].GetComponent<BatBoss>();
    }

    public void AddDestroyedNum()
    {
        destroyedSliceNum++;
        // Two broken slices trigger a reset of the whole group.
        if(destroyedSliceNum >= 2)
        {
            ResetFloorSet();
        }
    }
    private void ResetFloorSet()
    {
        // 파괴됐던 floor set 초기화
        for (int i = 0; i < transform.childCount;i++ )
        {
            floorSlice slice = transform.GetChild(i).GetComponent<floorSlice>();
            if (slice)
            {
                slice.ResetFloor();
            }
        }
        destroyedSliceNum = 0;

        // 그룹 위치 변경
        Transform tran = parent.GetChild(lastIndex++%childCount);

        transform.position = new Vector3(tran.position.x + distanceBetweenFloorSet, tran.position.y, tran.position.z);
        Debug.Log(tran.transform.position);
        // 페이즈 2일 때, 그룹 중 라이트 에너지 랜덤 위치
        if(batBoss.phaseNum==2)
        {
            // Values 0–3 out of 0–9 show the energy, a 40% chance, at a random local x near ±0.5.
            // In phase 1 its state is left as it was.
            int rand = Random.Range(0, 10);

            if(rand<4)
            {
                lightEnergy.transform.localPosition =
                    new Vector3(Random.Range(-0.5f, 0.51f), lightEnergyStartPos.y, lightEnergyStartPos.z);
                lightEnergy.SetActive(true);
            }else
            {
                lightEnergy.SetActive(false);
            }
        }


    }
	
}
