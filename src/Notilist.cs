/*
 * Serializable holder for a count field and an AppInfomation array.
 */
using System;
using UnityEngine;

[Serializable]
public class Notilist
{
    public int notilistcnt;
    public AppInfomation[] notilist;
}
