using UnityEngine;
using System.Collections;

/// <summary>
/// 거미 보스의 다음 패턴 (Random은 ChaseLamp, ThrowWeb 중 하나를 고름)
/// </summary>
public enum SpiderPattern {
    ChaseLamp,
    ThrowWeb,
    Random
}
