/*
 * Attribute carrying one integer, Pet, which the message structs use to record the length of a
 * fixed byte-array field. The BufferType constructor ignores its type argument and stores only the
 * count.
 */
using System;

public class MyTypeAttribute: Attribute
{
    //参数1
    protected int thePet;
    public MyTypeAttribute(int pet)
    {
        this.thePet = pet;
    }
    public MyTypeAttribute(MyType.BufferType type, int pet)
    {
        this.thePet = pet;
    }
    public int Pet
    {
        get
        {
            return this.thePet;
        }
        set
        {
            this.thePet = value;
        }
    }
}

public class MyType
{
    public enum BufferType
    {
        eType_Array,
        eType_ArrayCustom,
    }
}
