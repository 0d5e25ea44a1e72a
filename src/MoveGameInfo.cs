/*
 * Position, scale and depth of a moved game item.
 */
using UnityEngine;
using System;

public class MoveGameInfo : ICloneable
{
    public Vector3 Position;
    public Vector3 Scale;
    public int Depth;


    public object Clone()
    {
        // Copies every field; Vector3 is a struct, so the clone's vectors are independent copies.
        return this.MemberwiseClone();
    }
}
