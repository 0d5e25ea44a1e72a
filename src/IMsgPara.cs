/*
 * Contract for a network message: ID, type and destination accessors, plus Encode and Decode on a
 * byte buffer from an offset.
 */
using System;

public interface IMsgPara
{
    void Init();

    Int16 GetMsgType();

    Int32 GetMsgID();

    Byte GetDstFE();

    void SetMsgID(int mMSG_ID);

    void SetDstFE(int mEntityFE);

    int GetLength();

    int Encode(byte[] szBuffer, int iStartLength);

    int Decode(byte[] szBuffer, int iStartLength);

    void Print();
}
