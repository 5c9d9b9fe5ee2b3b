/*
 * Holds the bat boss tuning values that BatBoss reads. It is serializable, so the values can be
 * edited on the owning component in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class BatBalanceData
{

    [Tooltip("맵 스크롤 속도와 관련있음.")]
    public float moveSpeed = 0.015f;

    [Tooltip("페이즈2 진입 시 이동 속도가 몇 배 더 빨라지는가")]
    public float phase2SpeedRate = 2;

    [Tooltip("박쥐가 상단 크리스탈에 피격 시 입는 피해량(퍼센트)")]
    public int hitedCristalDam = 8;


    [Tooltip("박쥐가 라이트 에너지에 피격 시 입는 피해량(퍼센트)")]
    public int hitedLightEnergyDam = 15;
}
