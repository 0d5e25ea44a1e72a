/*
 * Converts structs to and from a packed big-endian byte layout using reflection, with no padding
 * and no length prefixes. StructToBytes walks the public fields in the order GetFields returns
 * them and appends each value's bytes. BytesToStruct reads them back in the same order. Fixed
 * array counts come from a MyTypeAttribute on each array field, through GetArrayLengthByAttribute,
 * and GetStructLength sums those sizes into a static cache. Arrays of structs are read through a
 * fixed list of element names or an optional DataParse_GameBase hook. The remaining helpers split,
 * slice and copy byte buffers and hash strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Net;
using System.Security.Cryptography;
using System.IO;
using System.Net.Sockets;
using UnityEngine;
using Game_10905800;
using Game_11301800;
using Game_10900500;
using Game_10306600;
using Game_Fish;
using GameDefine_100003300;

public class DataParse
{

    public static readonly uint ENCRYPT_MAGIC = 0xFFFFFFFF;

    private static Dictionary<string, int> reservedLengthsA;
    private static Dictionary<string, int> reservedLengthsB;
    private static Dictionary<string, int> reservedLengthsC;

    #region 结构体转二进制
    /// <summary>
    /// Byte size of each struct, keyed by Type.FullName. GetStructLength fills it on first use and
    /// it is never cleared, so one size is kept per type for the life of the process.
    /// </summary>
    private static Dictionary<string, int> DicStructLength = new Dictionary<string, int>();
    /// <summary>
    /// 把结构体转换为二进制
    /// </summary>
    /// <param name="obj">结构体</param>
    /// <returns>二进制数组</returns>
    public static byte[] StructToBytes(object obj)
    {
        // The packed output must fit in this 2048-byte scratch buffer. Writing past it throws
        // IndexOutOfRangeException from MemCpy. Only the first start bytes are returned at the
        // end.
        byte[] desBytes = new byte[2048];
        int start = 0;

        Type type = obj.GetType();
        FieldInfo[] listTypeName = type.GetFields();
        foreach (FieldInfo fi in listTypeName)
        {
            Type typeName = fi.FieldType;

            Byte[] dataByte;
            switch (typeName.Name)
            {
                case "Int32":
                    // GetBytes(HostToNetworkOrder(x)) yields the bytes in big-endian order
                    // whatever the host's endianness. Every numeric case below relies on this.
                    dataByte = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)type.GetField(fi.Name).GetValue(obj)));
                    break;
                case "UInt32":
                    // A uint has no HostToNetworkOrder overload, so it is widened to long and its
                    // big-endian 8 bytes are produced. The value sits in the last four: 1 becomes
                    // 00 00 00 00 00 00 00 01, and bytes 4..7 give 00 00 00 01.
                    dataByte = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)(uint)type.GetField(fi.Name).GetValue(obj)));
                    byte[] data = new byte[4];
                    data[0] = dataByte[4];
                    data[1] = dataByte[5];
                    data[2] = dataByte[6];
                    data[3] = dataByte[7];
                    dataByte = data;
                    break;
                case "Byte":
                    dataByte = new byte[1];
                    dataByte[0] = (byte)type.GetField(fi.Name).GetValue(obj);
                    break;
                case "Int16":
                    dataByte = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)type.GetField(fi.Name).GetValue(obj)));
                    break;
                case "UInt16":
                    // Same trick with int: 0xABCD becomes 00 00 AB CD, and bytes 2..3 give AB CD.
                    dataByte = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)(UInt16)type.GetField(fi.Name).GetValue(obj)));
                    byte[] data16 = new byte[2];
                    data16[0] = dataByte[2];
                    data16[1] = dataByte[3];
                    dataByte = data16;
                    break;
                case "Int64":
                    dataByte = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int64)type.GetField(fi.Name).GetValue(obj)));
                    break;
                case "UInt64":
                    // The unchecked cast keeps the bit pattern, so values above long.MaxValue
                    // still produce their eight raw bytes.
                    dataByte = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int64)(UInt64)type.GetField(fi.Name).GetValue(obj)));
                    break;

                // The array is written at its actual length with no count in front. The reader
                // uses the attribute count instead, so both must match or every later field
                // shifts.
                case "Byte[]":
                    Byte[] Int0 = (byte[])type.GetField(fi.Name).GetValue(obj);
                    dataByte = Int0;
                    break;

                case "Int32[]":
                    int[] intArray = (int[])type.GetField(fi.Name).GetValue(obj);
                    byte[] result5 = new byte[intArray.Length * 4];
                    int start5 = 0;
                    for (int i = 0; i < intArray.Length; i++)
                    {
                        byte[] sou = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(intArray[i]));
                        MemCpy(result5, sou, start5);
                        start5 = start5 + 4;
                    }
                    dataByte = result5;
                    break;

                case "UInt32[]":
                    UInt32[] Int3 = (UInt32[])type.GetField(fi.Name).GetValue(obj);
                    byte[] result4 = new byte[Int3.Length * 4];
                    int start4 = 0;
                    for (int i = 0; i < Int3.Length; i++)
                    {
                        byte[] sou = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)Int3[i]));
                        // Copies source bytes 4..7 of the widened big-endian long, the same
                        // low-half trick as the scalar UInt32 case, into result4 at start4.
                        MemCpy(result4, sou, start4, 4, 4);
                        start4 = start4 + 4;
                    }
                    dataByte = result4;
                    break;

                case "Int16[]":
                    Int16[] sInt4 = (Int16[])type.GetField(fi.Name).GetValue(obj);
                    byte[] result3 = new byte[sInt4.Length * 2];
                    int start3 = 0;
                    for (int i = 0; i < sInt4.Length; i++)
                    {
                        byte[] sou = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(sInt4[i]));
                        MemCpy(result3, sou, start3);
                        start3 = start3 + 2;
                    }
                    dataByte = result3;
                    break;

                case "UInt16[]":
                    UInt16[] Int2 = (UInt16[])type.GetField(fi.Name).GetValue(obj);
                    byte[] result2 = new byte[Int2.Length * 2];
                    int start2 = 0;
                    for (int i = 0; i < Int2.Length; i++)
                    {
                        byte[] sou = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)Int2[i]));
                        // Copies bytes 2..3 of the widened big-endian int, as in the scalar UInt16
                        // case.
                        MemCpy(result2, sou, start2, 2, 2);
                        start2 = start2 + 2;
                    }
                    dataByte = result2;
                    break;
                case "Int64[]":
                    Int64[] longArray = (Int64[])type.GetField(fi.Name).GetValue(obj);
                    byte[] result = new byte[longArray.Length * 8];
                    int start6 = 0;
                    for (int i = 0; i < longArray.Length; i++)
                    {
                        byte[] sou = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(longArray[i]));
                        MemCpy(result, sou, start6);
                        start6 = start6 + 8;
                    }
                    dataByte = result;
                    break;

                default:
                    if (typeName.IsPrimitive == false)
                    {
                        // Struct arrays cannot be packed here. One zero byte is written instead,
                        // after logging, so the output is one byte long for that field.
                        if (typeName.HasElementType)
                        {
                            UnityEngine.Debug.LogError("打包错误！！！不能够使用结构体数组  type.Name:" + type.Name);
                            dataByte = new byte[1];
                        }
                        else
                        {
                            // A nested struct is packed recursively and its bytes are inserted in
                            // place with no separator.
                            dataByte = StructToBytes(type.GetField(fi.Name).GetValue(obj));
                        }
                    }
                    else
                    {
                        // Primitive types outside the switch, such as bool, char, float or double,
                        // also produce one placeholder byte.
                        UnityEngine.Debug.LogError(" 打包错误！！！！   type.Name:" + type.Name);
                        dataByte = new byte[1];
                    }
                    break;
            }

            // start tracks the write offset: each field's bytes go at the current end, and the
            // offset then moves past them.
            MemCpy(desBytes, dataByte, start);
            start = start + dataByte.Length;

        }
        byte[] ReturnData = new byte[start];
        Array.Copy(desBytes, ReturnData, ReturnData.Length);

        return ReturnData;
    }
    #endregion 结构体转二进制



    #region 二进制转结构体
    /// <summary>
    /// 根据类型类型，把数组转换为结构体
    /// </summary>
    /// <param name="receiveData">二进制</param>
    /// <param name="type">类型</param>
    /// <returns></returns>
    public static object BytesToStruct(byte[] receiveData, Type type, DataParse_GameBase gameDataParse = null)
    {
        // The new instance is boxed. FieldInfo.SetValue on the box changes that same box, which is
        // why the fields are filled through an object rather than a typed local.
        object ss = Activator.CreateInstance(type);
        int start = 0;
        try
        {
            FieldInfo[] listTypeName = type.GetFields();
            foreach (FieldInfo fi in listTypeName)
            {
                Type typeName = fi.FieldType;
                object Value;
                switch (typeName.Name)
                {
                    case "Int32":
                        // Each case reads at start and then moves start by the field's width, the
                        // same widths GetStructLength adds up.
                        Value = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(receiveData, start));
                        start = start + 4;
                        type.GetField(fi.Name).SetValue(ss, Value);
                        break;
                    case "UInt32":
                        byte[] B4 = new byte[8];
                        // The four wire bytes go into the low half of a zeroed 8-byte buffer.
                        // Reading it as a big-endian long gives a value in 0..uint.MaxValue with
                        // no sign extension: 00 00 00 01 becomes 1.
                        Array.Copy(receiveData, start, B4, 4, 4);
                        Value = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt64(B4, 0));
                        start = start + 4;
                        type.GetField(fi.Name).SetValue(ss, Value);
                        break;
                    case "Byte":
                        Value = receiveData[start];
                        start = start + 1;
                        type.GetField(fi.Name).SetValue(ss, Value);
                        break;
                    case "Int16":
                        Value = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(receiveData, start));
                        start = start + 2;
                        type.GetField(fi.Name).SetValue(ss, Value);
                        break;
                    case "UInt16":
                        // The 2 bytes are read as a signed short and then cast, so FF FE gives -2
                        // and then 65534.
                        Value = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(receiveData, start));
                        start = start + 2;
                        type.GetField(fi.Name).SetValue(ss, Value);
                        break;
                    case "Int64":
                        Value = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(receiveData, start));
                        start = start + 8;
                        type.GetField(fi.Name).SetValue(ss, Value);
                        break;
                    case "Byte[]":
                        // A field without MyTypeAttribute gets a count of 0, so it becomes an
                        // empty array and consumes no input bytes.
                        int ByteNum = GetArrayLengthByAttribute(fi);

                        byte[] rereceiveData = new byte[ByteNum];
                        for (int i = 0; i < ByteNum; i++)
                        {
                            rereceiveData[i] = receiveData[start];
                            start++;
                        }
                        type.GetField(fi.Name).SetValue(ss, rereceiveData);
                        break;
                    case "Int32[]":
                        int Int32Num = GetArrayLengthByAttribute(fi);
                        int[] re_Int32 = new int[Int32Num];
                        for (int i = 0; i < Int32Num; i++)
                        {
                            re_Int32[i] = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(receiveData, start));
                            start = start + 4;
                        }
                        type.GetField(fi.Name).SetValue(ss, re_Int32);
                        break;
                    case "UInt32[]":
                        int UInt32Num = GetArrayLengthByAttribute(fi);
                        UInt32[] re_UInt32 = new UInt32[UInt32Num];
                        for (int i = 0; i < UInt32Num; i++)
                        {
                            re_UInt32[i] = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(receiveData, start));
                            start = start + 4;
                        }
                        type.GetField(fi.Name).SetValue(ss, re_UInt32);
                        break;
                    case "Int16[]":
                        int SInt16Num = GetArrayLengthByAttribute(fi);
                        Int16[] re_SInt16 = new Int16[SInt16Num];
                        for (int i = 0; i < SInt16Num; i++)
                        {
                            re_SInt16[i] = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(receiveData, start));
                            start = start + 2;
                        }
                        type.GetField(fi.Name).SetValue(ss, re_SInt16);
                        break;
                    case "UInt16[]":
                        int UInt16Num = GetArrayLengthByAttribute(fi);
                        UInt16[] re_UInt16 = new UInt16[UInt16Num];
                        for (int i = 0; i < UInt16Num; i++)
                        {
                            re_UInt16[i] = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(receiveData, start));
                            start = start + 2;
                        }
                        type.GetField(fi.Name).SetValue(ss, re_UInt16);
                        break;
                    case "Int64[]":
                        int Int64Num = GetArrayLengthByAttribute(fi);

                        Int64[] re_Int64 = new Int64[Int64Num];
                        for (int i = 0; i < Int64Num; i++)
                        {
                            re_Int64[i] = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(receiveData, start));
                            start = start + 8;
                        }
                        type.GetField(fi.Name).SetValue(ss, re_Int64);
                        break;

                    default:
                        if (typeName.IsPrimitive == false)
                        {
                            int buffLength = 0;
                            if (typeName.HasElementType)
                            {
                                int length = GetArrayLengthByAttribute(fi);
                                object objj;

                                // Arrays of structs need a concrete T[] to assign to the field, so
                                // the element type's simple Name, not its namespace, picks the
                                // generic instantiation. GetStructValue then advances start past
                                // all elements.
                                if (typeName.GetElementType().Name.Equals("tagFishBaseCfgItem"))
                                    objj = GetStructValue<Game_Fish.tagFishBaseCfgItem>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("BYTE_5"))
                                    objj = GetStructValue<BYTE_5>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("MSG_VIP_INFO_DATA_ITEM"))
                                    objj = GetStructValue<Game_10900500.MSG_VIP_INFO_DATA_ITEM>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("BYTE_45"))
                                    objj = GetStructValue<BYTE_45>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("BYTE_20"))
                                    objj = GetStructValue<BYTE_20>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("CHAR_10"))
                                    objj = GetStructValue<Game_10306600.CHAR_10>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("ChestGetProbability"))
                                    objj = GetStructValue<Game_10306600.ChestGetProbability>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("RecordIterm"))
                                    objj = GetStructValue<Game_10905800.RecordIterm>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("BYTE_2"))
                                    objj = GetStructValue<Game_11301800.BYTE_2>(length, typeName.GetElementType(), ref start, receiveData);

                                else if (typeName.GetElementType().Name.Equals("BYTE_19"))
                                    objj = GetStructValue<Game_11301800.BYTE_19>(length, typeName.GetElementType(), ref start, receiveData);
                                else if (gameDataParse != null)
                                    objj = gameDataParse.DataParseGameSpecialStruct(typeName, length, ref start, receiveData);
                                else
                                {
                                    // With no match and no hook, the field stays null and start is
                                    // not moved, so any later fields are read from the wrong
                                    // offset.
                                    objj = null;
                                    UnityEngine.Debug.LogError(" DataParse解析包的时候错误！！  Name:" + typeName.GetElementType().Name);
                                }
                                type.GetField(fi.Name).SetValue(ss, objj);
                            }
                            else
                            {
                                // A nested struct is decoded from its own slice sized by
                                // GetStructLength. The recursive call gets no gameDataParse, so
                                // struct arrays inside it resolve only through the fixed list.
                                buffLength = GetStructLength(typeName);
                                byte[] Struct2Buf = new byte[buffLength];
                                Array.Copy(receiveData, start, Struct2Buf, 0, buffLength);

                                Value = BytesToStruct(Struct2Buf, typeName);

                                start = start + buffLength;
                                type.GetField(fi.Name).SetValue(ss, Value);
                            }
                        }
                        else
                        {
                            UnityEngine.Debug.LogError(" DataParse解析包的时候错误！！");
                            // An unhandled primitive field aborts the whole decode with null, not
                            // a partly filled object.
                            return null;
                        }
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception, such as reading past the end of receiveData, is only logged. The
            // object is still returned with whatever fields were set before the failure.
            UnityEngine.Debug.LogError(" DataParse解析包的时候错误！！  Name:" + type.Name + "  ex:" + ex.ToString());

        }


        return ss;
    }
    /// <summary>
    /// Decodes arrayLength consecutive elements of one fixed size, each from a copied slice, and
    /// moves the caller's offset through ref. With length 3 and element size 6, bytes
    /// start..start+17 are consumed and start grows by 18.
    /// </summary>
    public static object GetStructValue<T>(int arrayLength, Type elementType, ref int start, byte[] receiveData) where T : struct
    {
        int length = GetStructLength(elementType);
        T[] objArray = new T[arrayLength];
        for (int i = 0; i < arrayLength; i++)
        {
            byte[] buffer = new byte[length];
            Array.Copy(receiveData, start, buffer, 0, length);
            objArray[i] = (T)BytesToStruct(buffer, elementType);
            start = start + length;
        }
        return objArray;
    }
    /// <summary>
    /// Generic convenience over the Type overload, so the same cache entry is shared.
    /// </summary>
    public static int GetStructLength<T>()
    {
        Type ttype = typeof(T);
        return GetStructLength(ttype);
    }

    /// <summary>
    /// 获得指定类型的长度
    /// </summary>
    /// <param name="type">指定类型</param>
    /// <returns>长度</returns>
    public static int GetStructLength(Type type)
    {
        // Sizes follow the same widths BytesToStruct consumes. For example, a struct with an int,
        // a byte and a short[] field marked with a count of 3 gives 4 + 1 + 3*2 = 11.
        int length = 0;
        if (DicStructLength.ContainsKey(type.FullName))
        {
            return DicStructLength[type.FullName];
        }
        FieldInfo[] listTypeName = type.GetFields();
        foreach (FieldInfo fi in listTypeName)
        {
            Type typeName = fi.FieldType;
            switch (typeName.Name)
            {
                case "Int32":
                case "UInt32":
                    length = length + 4;
                    break;
                case "Byte":
                    length = length + 1;
                    break;
                case "Int16":
                case "UInt16":
                    length = length + 2;
                    break;
                case "Int64":
                case "UInt64":
                    length = length + 8;
                    break;
                case "Byte[]":
                    int ByteNum = (int)GetArrayLengthByAttribute(fi);
                    length = length + ByteNum;
                    break;
                case "Int32[]":
                case "UInt32[]":
                    int Int32Num = (int)GetArrayLengthByAttribute(fi);
                    length = length + Int32Num * 4;
                    break;
                case "Int16[]":
                case "UInt16[]":
                    int Int16Num = GetArrayLengthByAttribute(fi);
                    length = length + Int16Num * 2;
                    break;
                case "Int64[]":
                case "UInt64[]":
                    int Int64Num = GetArrayLengthByAttribute(fi);
                    length = length + Int64Num * 8;
                    break;
                default:
                    if (typeName.IsPrimitive == false)
                    {
                        if (typeName.HasElementType)
                        {

                            // A struct array adds count times its element size. The element size
                            // is itself computed recursively and cached.
                            int GameSpecial = GetArrayLengthByAttribute(fi);
                            length = length + GameSpecial * GetStructLength(typeName.GetElementType());
                        }
                        else
                        {
                            length = length + GetStructLength(typeName);
                        }
                    }
                    else
                    {
                        // An unhandled primitive adds nothing to the length after logging, so the
                        // cached size excludes that field.
                        UnityEngine.Debug.LogError(" 获取类型的长度错误！！  type.Name:" + type.Name + "  fieldType.Name:" + typeName.Name);
                    }
                    break;
            }



        }
        // The check avoids the ArgumentException that Dictionary.Add throws on a key that is
        // already present.
        if (!DicStructLength.ContainsKey(type.FullName))
            DicStructLength.Add(type.FullName, length);

        return length;
    }

    /// <summary>
    /// 根据类型类型，把数组转换为结构体
    /// </summary>
    /// <param name="receiveData">二进制</param>
    /// <returns></returns>
    public static T BytesToStruct<T>(byte[] receiveData, DataParse_GameBase gameDataParse = null) where T : struct
    {
        // The unboxing cast requires BytesToStruct to return a boxed T.
        Type t = typeof(T);
        return (T)BytesToStruct(receiveData, t, gameDataParse);
    }


    #endregion 二进制转结构体


    /// <summary>
    /// Splits data at dataLength: the head is returned and the tail comes back through msg. For 10
    /// bytes with dataLength 4, that gives 4 and 6 bytes. dataLength must lie in 0..data.Length, or
    /// the array size goes negative and creation throws.
    /// </summary>
    public static byte[] ReceiveData(byte[] data, out byte[] msg, int dataLength)
    {
        byte[] main = new byte[dataLength];
        byte[] child = new byte[data.Length - dataLength];

        Array.Copy(data, 0, main, 0, dataLength);
        Array.Copy(data, dataLength, child, 0, data.Length - dataLength);

        msg = child;
        return main;
    }
    /// <summary>
    /// Decodes back-to-back records of a fixed byte size. The count is mainMsg.Length / length, so
    /// 25 bytes with length 8 give 3 records, and the last byte is ignored. length must be positive
    /// when mainMsg is non-empty, or the division throws.
    /// </summary>
    public static List<T> ByteListToStructList<T>(byte[] mainMsg, int length) where T : struct
    {
        List<T> ListData = new List<T>();
        if (mainMsg.Length <= 0)
            return ListData;
        // One scratch buffer is reused for every record. BytesToStruct copies values out of it,
        // including Byte[] fields into fresh arrays, so earlier records are not overwritten.
        byte[] main = new byte[length];
        for (int i = 0; i < mainMsg.Length / length; i++)
        {
            Array.Copy(mainMsg, i * length, main, 0, length);
            ListData.Add(DataParse.BytesToStruct<T>(main));
        }

        return ListData;
    }
    public static List<T> ByteListToStructList<T>(byte[] mainMsg) where T : struct
    {
        // The record size comes from the cached struct length, so the data must use exactly the
        // layout BytesToStruct reads.
        return ByteListToStructList<T>(mainMsg, GetStructLength<T>());
    }


    /// <summary>
    /// Returns Pet from the first attribute whose exact runtime type is MyTypeAttribute, so
    /// subclasses do not match. Returns 0 when there is none, which makes unmarked arrays count as
    /// empty in both decoding and sizing.
    /// </summary>
    private static int GetArrayLengthByAttribute(MemberInfo mi)
    {
        Attribute[] types = Attribute.GetCustomAttributes(mi);
        int len = 0;
        for (int i = 0; i < types.Length; i++)
        {
            if (types[i].GetType() == typeof(MyTypeAttribute))
            {
                len = ((MyTypeAttribute)types[i]).Pet;
                break;
            }
        }
        return len;
    }



    /// <summary>
    /// Returns the MD5 digest of the UTF-8 bytes as 32 lowercase hex characters. Null or empty
    /// input is returned unchanged, not hashed.
    /// </summary>
    public static string Encrypt(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return input;
        }
        byte[] data = Encoding.UTF8.GetBytes(input);
        MD5 md5 = MD5.Create();
        byte[] hashBytes = md5.ComputeHash(data);
        // BitConverter.ToString gives dash-separated uppercase pairs such as "0A-1B". Removing the
        // dashes and lowering the case gives "0a1b".
        string md5Hash = BitConverter.ToString(hashBytes).Replace("-", string.Empty);
        return md5Hash.ToLower();
    }


    /// <summary>
    /// Copies byteArray into a new zero-filled array of the given length. For example, [1,2] with
    /// length 4 gives [1,2,0,0]. Array.Copy throws if byteArray is longer than length.
    /// </summary>
    public static byte[] InitByteArray(byte[] byteArray, int length)
    {
        byte[] outByte = new byte[length];
        Array.Copy(byteArray, 0, outByte, 0, byteArray.Length);
        return outByte;
    }


    /// <summary>
    /// True only for strings that parse as an int no greater than 60, negatives included: "-5" and
    /// "60" give true, while "61", "" and "abc" give false.
    /// </summary>
    public static bool IsFacesDefined(string Value)
    {
        int cid = 0;
        if (int.TryParse(Value, out cid))
        {
            if (cid <= 60)
            {
                return true;
            }
        }

        return false;
    }

    #region 数组间的操作
    /// <summary>
    /// Copies all of sou into des from offset start. des must have room for sou.Length bytes there,
    /// or an index exception is thrown partway through.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start)
    {
        for (int i = 0; i < sou.Length; i++)
            des[start + i] = sou[i];
    }
    /// <summary>
    /// Copies only the first length bytes of sou, with the same room requirement in des.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start, int length)
    {
        for (int i = 0; i < length; i++)
            des[start + i] = sou[i];
    }
    public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
    {

        // Unlike the other overloads, out-of-range requests are skipped silently and nothing is
        // copied, with no exception.
        if (des.Length - start1 < length || sou.Length - start2 < length)
            return;

        for (int i = 0; i < length; i++)
            des[start1 + i] = sou[start2 + i];
    }

    #endregion
}
