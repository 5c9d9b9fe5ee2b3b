/*
 * Counts presses of a coupon button, spawning a two-second effect at couponButtonPos1 each time,
 * and once the count hits coupon01_MaxCount records the coupon sign, adds coupon01_STAR stars and
 * opens the star panel on the sibling GetStarPanelManager.
 */
using UnityEngine;

public class CouponManager : MonoBehaviour {

    public int coupon01_STAR;
    public GameObject coupon01;
    public int coupon01_MaxCount;
    public int coupon01_GetCount;
    public GameObject couponButtonEff1;
    public GameObject couponButtonPos1;

    private GetStarPanelManager getStarMgr;

	// Use this for initialization
	void Start () {
        getStarMgr = GetComponent<GetStarPanelManager>();
        coupon01_GetCount = 0;
	}
	
    public void Coupon01_Button(){
        if(UserData.GetCouponSign(1)){
            return;
        }
        GameObject coupobj = Instantiate(couponButtonEff1, couponButtonPos1.transform.position, couponButtonPos1.transform.rotation) as GameObject;
        coupobj.transform.parent = couponButtonPos1.transform;
        Destroy(coupobj, 2.0f);

        coupon01_GetCount++;
        // Exact equality: with coupon01_MaxCount at 3 the award fires on the third press; a value
        // of zero or below is never reached.
        if(coupon01_GetCount == coupon01_MaxCount){
            UserData.SetCouponSign(1);
            UserData.SetUserStar(coupon01_STAR);
            getStarMgr.GetStarPanelSetActive(true,coupon01_STAR);
        }
    }

    // 途中でゲームを終了すると、クーポンゲットする回数は０へ・・・
    public void Coupon01SetCountInit() {
        coupon01_GetCount = 0;
    }
}
