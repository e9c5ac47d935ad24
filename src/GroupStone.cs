/*
 * Groups StoneObject items in an untyped ArrayList, so readers must cast each element back.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class GroupStone
{
    public ArrayList arraySo;
    public GroupStone()
    {
        this.arraySo = new ArrayList();
    }
    public void AddStone(StoneObject stone)
    {
        this.arraySo.Add(stone);
    }
}
