/*
 * Configures the lamp and effect objects of the currently selected character at runtime by giving
 * them physics and script components copied from template objects held in the hidden fields.
 * SettingLamp fetches each target through LampCharChage.GetData, checks it for a marker script,
 * and only when that script is missing adds colliders, rigidbodies, an animator and scripts whose
 * values come from the matching template. The template fields must be assigned before SettingLamp
 * runs, because each branch reads them directly.
 */
using UnityEngine;
using System;
using System.Reflection;

public class LampChageAddCom : MonoBehaviour 
{
	[HideInInspector]
	public GameObject LampData = null;
	[HideInInspector]
	public GameObject BriData = null;
	[HideInInspector]
	public GameObject LampHpData = null;
	[HideInInspector]
	public GameObject LightBoomData = null;
	[HideInInspector]
	public GameObject ObjectHitData = null;
	[HideInInspector]
	public GameObject JumpEffData = null;

	public void SettingLamp()
	{
		// The index of each object here must match the order of every character's object list in
		// LampCharChage, since each region below relies on it.
		GameObject _Lamp = LampCharChage.GetData.GetEff(0);
		GameObject _Bri = LampCharChage.GetData.GetEff(1);
		GameObject _LampHp = LampCharChage.GetData.GetEff(3);
		GameObject _LightBoom = LampCharChage.GetData.GetEff(4);
		GameObject _ObjectEff = LampCharChage.GetData.GetEff(5);
		GameObject _JumpEff = LampCharChage.GetData.GetEff(2);

		#region 빛의 파편

			// The marker script is what makes a repeated call skip this object, so it must be
			// added within the same branch.
			if(_Bri.GetComponent<BrightenScript>() == null)
			{
				//부모 컴퍼넌트 추가
				_Bri.AddComponent<BrightenScript>();
				// The effect reference points to the first child, the same child that then
				// receives the template child's collider and rigidbody values.
				_Bri.GetComponent<BrightenScript>().effect = _Bri.transform.GetChild(0).gameObject;
				
				//자식 컴퍼넌트 추가
				Copy(_Bri.transform.GetChild(0).gameObject, BriData.transform.GetChild(0).gameObject.GetComponent<SphereCollider>());
				Copy(_Bri.transform.GetChild(0).gameObject, BriData.transform.GetChild(0).gameObject.GetComponent<Rigidbody>());
			}

		#endregion

		#region 램프

			//램프
			if(_Lamp.GetComponent<LampInfo>() == null)
			{
				if(_Lamp.GetComponent<AudioListener>() == null)
				{
					_Lamp.AddComponent<AudioListener>();
				}
				
				Copy(_Lamp, LampData.GetComponent<SphereCollider>());
				Copy(_Lamp, LampData.GetComponent<Rigidbody>());
				Copy(_Lamp, LampData.GetComponent<Animator>());
				
				CopyComponent<LampInfo>( LampData.GetComponent<LampInfo>(), _Lamp );
				CopyComponent<TestController>( LampData.GetComponent<TestController>(), _Lamp );
				CopyComponent<LampMoveManager>( LampData.GetComponent<LampMoveManager>(), _Lamp );
				CopyComponent<LampHpCreate>( LampData.GetComponent<LampHpCreate>(), _Lamp );
				CopyComponent<CreateBoneLamp>( LampData.GetComponent<CreateBoneLamp>(), _Lamp );
			}

		#endregion

		#region 램프 생명력

			//램프 생명력
			if(_LampHp.GetComponent<LampHpMove>() == null)
			{
				Copy(_LampHp, LampHpData.GetComponent<SphereCollider>());
				Copy(_LampHp, LampHpData.GetComponent<Rigidbody>());
				
				CopyComponent<LampHpMove>( LampHpData.GetComponent<LampHpMove>(), _LampHp );
			}

		#endregion

		#region 램프폭발

			//램프폭발
			if(_LightBoom.GetComponent<LightMoveBoom>() == null)
			{
				Copy(_LightBoom, LightBoomData.GetComponent<Rigidbody>());
				Copy(_LightBoom, LightBoomData.GetComponent<SphereCollider>());
				
				CopyComponent<LightMoveBoom>( LightBoomData.GetComponent<LightMoveBoom>(), _LightBoom );
				// Links the light boom to the hit effect object from index 5, which is configured
				// further down in this same call.
				_LightBoom.GetComponent<LightMoveBoom>().BoomEff = _ObjectEff;
			}

		#endregion

		#region 오브젝트가 램프와 부딪혔을경우

			//오브젝트가 램프와 부딪혔을경우
			if(_ObjectEff.GetComponent<DestroyCheckObject>() == null)
			{	
				CopyComponent<DestroyCheckObject>( ObjectHitData.GetComponent<DestroyCheckObject>(), _ObjectEff);
			}

		#endregion

		#region 램프에 이펙트

			//램프에 이펙트
			if(_JumpEff.GetComponent<DestroyCheckObject>() == null)
			{
				CopyComponent<DestroyCheckObject>( JumpEffData.GetComponent<DestroyCheckObject>(), _JumpEff);
			}

		#endregion

	}

	//리지드 바디를 만들고 그 안에 값을 넣어주는 함수 ( 오브젝트, 리지드 바디)
	void Copy(GameObject Copy, Rigidbody CopyData)
	{
		// Reuses an existing rigidbody or adds one, then overwrites only the listed settings;
		// velocity and other runtime state are left as they are.
		if(Copy.GetComponent<Rigidbody>() == null)
		{
			Copy.AddComponent<Rigidbody>();
		}
		Rigidbody _CopyData = Copy.GetComponent<Rigidbody>();

		_CopyData.mass = CopyData.mass;
		_CopyData.drag= CopyData.drag;
		_CopyData.angularDrag= CopyData.angularDrag;
		_CopyData.useGravity= CopyData.useGravity;
		_CopyData.isKinematic= CopyData.isKinematic;
		_CopyData.interpolation= CopyData.interpolation;
		_CopyData.collisionDetectionMode= CopyData.collisionDetectionMode;
		_CopyData.constraints= CopyData.constraints;
	}

	//SphereCollider를 만들고 그 안에 값을 넣어주는 함수 ( 오브젝트, 스피어콜라이더 )
	void Copy(GameObject Copy, SphereCollider CopyData)
	{
		if(Copy.GetComponent<SphereCollider>() == null)
		{
			Copy.AddComponent<SphereCollider>();
		}
		
		SphereCollider _CopyData = Copy.GetComponent<SphereCollider>();

        // The template's physic material is not copied: a target tagged Player gets the material
        // loaded from Resources, and any other target has its material cleared.
        if (Copy.tag == "Player")
        {
            _CopyData.material = Resources.Load("MainGame/Physics/LampPhysics") as PhysicMaterial;
        }
        else
        {
            _CopyData.material = null;
        }
		_CopyData.radius = CopyData.radius;
		_CopyData.isTrigger = CopyData.isTrigger;
		_CopyData.center = CopyData.center;
	}

	void Copy(GameObject Copy, Animator CopyData)
	{
		if(Copy.GetComponent<Animator>() == null)
		{
			Copy.AddComponent<Animator>();
		}
		Animator _CopyData = Copy.GetComponent<Animator>();
		
		// The animator is left disabled after copying, so something else has to enable it before
		// it animates.
		_CopyData.enabled = false;
		_CopyData.runtimeAnimatorController = CopyData.runtimeAnimatorController;
		_CopyData.avatar = CopyData.avatar;
		
		_CopyData.applyRootMotion = CopyData.applyRootMotion;
		_CopyData.updateMode = CopyData.updateMode;
		_CopyData.cullingMode = CopyData.cullingMode;
	}

	//컴퍼넌트 복제
	public static T CopyComponent<T> (T original, GameObject destination) where T : Component
	{
		// Uses the runtime type of original, so a subclass instance is reproduced as that
		// subclass; only public fields are copied by reflection, so properties and private
		// serialized fields keep their defaults on the new component.
		System.Type type = original.GetType();
		var dst =  destination.AddComponent(type) as T;
		var fields = type.GetFields();
		
		foreach (var field in fields)
		{
			field.SetValue(dst, field.GetValue (original));
		}

		return dst;
	}

}
