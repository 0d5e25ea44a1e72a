/*
 * Message structs whose byte-array fields carry a MyType attribute equal to the length their
 * constructor allocates, for example [MyType(61)] with new byte[61]. Structs cannot declare a
 * parameterless constructor here, so each takes an unused int just to run the allocation.
 * default(T) or new T() leaves every array null. Sequential layout keeps the fields in declaration
 * order.
 */
using System.Runtime.InteropServices;

public struct BYTE_5
{
    [MyType(5)]
    public byte[] data;
    public BYTE_5(int a)
    {
        this.data = new byte[5];
    }
}

public struct BYTE_20
{
    [MyType(20)]
    public byte[] data;
    public BYTE_20(int a)
    {
        this.data = new byte[20];
    }
}

public struct BYTE_45
{
    [MyType(45)]
    public byte[] data;
    public BYTE_45(int a)
    {
        this.data = new byte[45];
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct MSG_GR_S_UserSit
{
    public byte bDeskIndex; //桌子位置
    public byte bDeskStation; //桌子上的座位号
    [MyType(61)]
    public byte[] szPassword; //桌子密码
    /// <summary>
    /// ": this()" first zeroes every field, which a struct constructor needs before it may assign
    /// only some of them.
    /// </summary>
    public MSG_GR_S_UserSit(int a) : this()
    {
        this.szPassword = new byte[61];
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct MSG_GP_GETROOMList1
{
    public int iCount;
    public MSG_GP_SR_GetRoomStruct sItem;
    public MSG_GP_GETROOMList1(int a) : this()
    {
        // Starts the count at 1 to match the single sItem entry, which stays zeroed.
        this.iCount = 1;
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct MSG_GR_S_CheckMoneyWithPwd_t
{
    public uint uCount;
    public int UserID;
    [MyType(50)]
    public byte[] szMD5Pass;
    public MSG_GR_S_CheckMoneyWithPwd_t(int a) : this()
    {
        this.szMD5Pass = new byte[50];
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct MSG_GR_RS_NormalTalk
{
    public int crColor;
    public short iLength;
    public int dwSendID;
    public int dwTargetID;
    public int nDefaultIndex;
    [MyType(501)]
    public byte[] szMessage;
    public MSG_GR_RS_NormalTalk(int a) : this()
    {
        // 501 bytes, matching the attribute; iLength is left at 0 for the caller to set.
        this.szMessage = new byte[501];
    }
}
