/*
 * Declares callback delegates for completion, login results and byte arrays, plus a struct of text
 * settings.
 */
using System;
using UnityEngine;


public delegate void End();
public delegate void EndInit();

public struct Data
{
    public float WaitTime;
    public TextAnchor Type;
    public string TextString;
    public int SendType;
}

public delegate void EndLogin(bool isLogin);
public delegate void EndByte(byte[] Temp);
