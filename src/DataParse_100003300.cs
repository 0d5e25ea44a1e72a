/*
 * Converts between field-annotated structs and flat byte arrays by reflection, and adds small byte
 * and string helpers. StructToBytes, BytesToStruct and GetStructLength each walk the type's public
 * fields in GetFields order, and all three must agree on that order and on each field's size.
 * Fixed arrays take their length from MyTypeAttribute through GetArrayLengthByAttribute, and
 * nested structs are handled by recursion. GetStructLength caches sizes per type name in a shared
 * static dictionary, which the array and list readers use to slice their input. Values use
 * BitConverter's machine byte order, with no padding between fields.
 */
using UnityEngine;

using System.Collections.Generic;
using System;
using System.Text;
using Define_100003300;
using System.IO;
using Library_100003300;
using System.Reflection;
using System.Security.Cryptography;
using Ionic.Zlib;

/// <summary>
/// All members are static, so the class keeps no per-instance state.
/// </summary>
public class DataParse_100003300//数据解析
{
    /// <summary>
    /// Public constant with every bit set; no code in this class reads it.
    /// </summary>
    public static readonly uint ENCRYPT_MAGIC = 0xFFFFFFFF;

    /// <summary>
    /// Cache of serialized sizes keyed by the type's short Name, so two types with the same name in
    /// different namespaces share one entry; GetStructLength fills it on first use and nothing
    /// clears it.
    /// </summary>
    private static Dictionary<string, int> DicStructLength = new Dictionary<string, int>();

    #region 序列化结构体为byte[]


    /// <summary>
    /// 结构体转化为 Byte[]
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static byte[] StructToBytes(object obj)
    {
        byte[] resultByteArray;
        // Scratch buffer; the packed size of obj must stay within 2048 bytes, or MemCpy throws
        // IndexOutOfRangeException partway through.
        byte[] typeByteArray = new byte[2048];
        int i = 0;
        Type type = obj.GetType();
        // Fields are packed back to back in GetFields order, which must match the order
        // BytesToStruct and GetStructLength see.
        foreach (var field in type.GetFields())
        {
            Type fieldType = field.FieldType;

            byte[] valueBytes;

            // Dispatch is on the short type name, so only the exact names listed here get a fixed
            // encoding; every other field type falls through to default.
            switch (fieldType.Name)
            {
                case "Int32":
                    // BitConverter writes 4 bytes in the platform's byte order; for example, 1
                    // becomes 01 00 00 00 on a little-endian machine.
                    valueBytes = BitConverter.GetBytes((Int32)(type.GetField(field.Name).GetValue(obj)));
                    break;
                case "UInt32":
                    valueBytes = BitConverter.GetBytes((UInt32)(type.GetField(field.Name).GetValue(obj)));
                    break;
                case "Byte":
                    valueBytes = new byte[1];
                    valueBytes[0] = (byte)(type.GetField(field.Name).GetValue(obj));
                    break;
                case "Int16":
                    valueBytes = BitConverter.GetBytes((Int16)(type.GetField(field.Name).GetValue(obj)));
                    break;
                case "UInt16":
                    valueBytes = BitConverter.GetBytes((UInt16)(type.GetField(field.Name).GetValue(obj)));
                    break;
                case "Int64":
                    valueBytes = BitConverter.GetBytes((Int64)(type.GetField(field.Name).GetValue(obj)));
                    break;
                case "UInt64":
                    valueBytes = BitConverter.GetBytes((UInt64)(type.GetField(field.Name).GetValue(obj)));
                    break;
                // Arrays are written at their actual length, not their MyType length, so the
                // reader lines up only if the array was allocated at the attribute's size; a null
                // array throws NullReferenceException.
                case "Byte[]": //这四种固定了长度 就不用判断了
                    byte[] byteArray = (byte[])(type.GetField(field.Name).GetValue(obj));
                    valueBytes = byteArray;
                    break;
                case "Int32[]":
                    Int32[] Int32Array = (Int32[])(type.GetField(field.Name).GetValue(obj));
                    // Each element takes 4 bytes, so a 10-element array yields 40 bytes, filled
                    // element by element at a running offset.
                    byte[] Int32ByteArrayData = new byte[Int32Array.Length * 4];

                    int Int32Copyiindex = 0;
                    for (int j = 0; j < Int32Array.Length; j++)
                    {
                        byte[] dataBytes = BitConverter.GetBytes(Int32Array[j]);
                        MemCpy(Int32ByteArrayData, dataBytes, Int32Copyiindex);
                        Int32Copyiindex += 4;
                    }

                    valueBytes = Int32ByteArrayData;
                    break;
                case "UInt32[]":
                    UInt32[] UInt32Array = (UInt32[])(type.GetField(field.Name).GetValue(obj));
                    byte[] UInt32ByteArrayData = new byte[UInt32Array.Length * 4];

                    int UInt32Copyiindex = 0;
                    for (int j = 0; j < UInt32Array.Length; j++)
                    {
                        byte[] UInt32Bytes = BitConverter.GetBytes(UInt32Array[j]);
                        MemCpy(UInt32ByteArrayData, UInt32Bytes, UInt32Copyiindex);
                        UInt32Copyiindex += 4;
                    }

                    valueBytes = UInt32ByteArrayData;
                    break;
                case "Int16[]":
                    Int16[] Int16Array = (Int16[])(type.GetField(field.Name).GetValue(obj));
                    // Each 16-bit element takes 2 bytes, so a 5-element array yields 10 bytes.
                    byte[] Int16ByteArrayData = new byte[Int16Array.Length * 2];

                    int Int16Copyiindex = 0;
                    for (int j = 0; j < Int16Array.Length; j++)
                    {
                        byte[] dataBytes = BitConverter.GetBytes(Int16Array[j]);
                        MemCpy(Int16ByteArrayData, dataBytes, Int16Copyiindex);
                        Int16Copyiindex += 2;
                    }

                    valueBytes = Int16ByteArrayData;

                    break;
                case "UInt16[]":
                    UInt16[] UInt16Array = (UInt16[])(type.GetField(field.Name).GetValue(obj));
                    //获取data数组的长度
                    byte[] UInt16ByteArrayData = new byte[UInt16Array.Length * 2];

                    int resultCopyIndex1 = 0;
                    //遍历data集合，把data转换成一个byte数组
                    for (int j = 0; j < UInt16Array.Length; j++)
                    {
                        byte[] dataBytes = BitConverter.GetBytes(UInt16Array[j]);

                        MemCpy(UInt16ByteArrayData, dataBytes, resultCopyIndex1);

                        resultCopyIndex1 += 2;
                    }

                    valueBytes = UInt16ByteArrayData;
                    break;
                default://需要递归解析成固定的byte
                    // Non-primitive, non-array fields are nested structs or classes and are
                    // serialized inline by recursion, with no length prefix.
                    if (fieldType.IsPrimitive == false && !fieldType.HasElementType)//属性不是一个基本类型
                    {
                        valueBytes = StructToBytes(type.GetField(field.Name).GetValue(obj));
                    }

                    else if (fieldType.IsPrimitive == false && fieldType.HasElementType)//fieldType是一个数组
                    {
                        // A struct array is not packed here: the error is logged and a single zero
                        // byte is written in its place.
                        Debug.LogError("打包错误！！！不能够使用结构体数组  type.Name:" + type.Name);

                        valueBytes = new byte[1];
                    }
                    else
                    {
                        // Primitives outside the handled names, such as Boolean or Single, reach
                        // this branch and also produce one zero byte.
                        Debug.LogError(" 打包错误！！！！   type.Name:" + type.Name);
                        valueBytes = new byte[1];
                    }

                    break;
            }

            //把valueBytes值copy入总byte数组
            MemCpy(typeByteArray, valueBytes, i);
            // i is the write offset during the loop and the total packed length after it.
            i = i + valueBytes.Length;
        }//foreach 循环结束

        // Copying only the first i bytes drops the unused tail of the 2048-byte buffer.
        resultByteArray = new byte[i];//之所以要重新一个byte[] 是因为registerDataByteArray其他位都是残留数据

        //没办法，不能够用MemCpy  void*类型
        Array.Copy(typeByteArray, resultByteArray, resultByteArray.Length);

        return resultByteArray;
    }

    #endregion

    #region 反序列化byte[] 为结构体

    /// <summary>
    /// Reads fields in GetFields order from offset 0 of receiveData, advancing start by each
    /// field's size. Bytes after the last field are ignored. Too few bytes make BitConverter or
    /// Array.Copy throw, and that exception reaches the caller.
    /// </summary>
    public static object BytesToStruct(byte[] receiveData, Type type)
    {
        // For a struct this is a boxed default value, and SetValue on the box changes it in place,
        // so the returned box carries every assigned field; no constructor of the struct runs, so
        // arrays exist only once this method creates them.
        object result = Activator.CreateInstance(type);

        int start = 0;
        try
        {
            foreach (var field in type.GetFields())
            {
                Type fieldType = field.FieldType;

                object fieldValue;
                switch (fieldType.Name)
                {
                    case "Int32":
                        // Offsets advance by the same sizes GetStructLength sums, which keeps the
                        // nested slices taken below aligned.
                        fieldValue = BitConverter.ToInt32(receiveData, start);
                        start += 4;
                        type.GetField(field.Name).SetValue(result, fieldValue);
                        break;
                    case "UInt32":
                        fieldValue = BitConverter.ToUInt32(receiveData, start);
                        start += 4;
                        type.GetField(field.Name).SetValue(result, fieldValue);
                        break;
                    case "UInt64":
                        fieldValue = BitConverter.ToUInt64(receiveData, start);
                        start += 8;
                        type.GetField(field.Name).SetValue(result, fieldValue);
                        break;
                    case "Byte":
                        fieldValue = receiveData[start];
                        start++;
                        type.GetField(field.Name).SetValue(result, fieldValue);
                        break;
                    case "Int16":
                        fieldValue = BitConverter.ToInt16(receiveData, start);
                        start += 2;
                        type.GetField(field.Name).SetValue(result, fieldValue);
                        break;
                    case "UInt16":
                        fieldValue = BitConverter.ToUInt16(receiveData, start);
                        start += 2;
                        type.GetField(field.Name).SetValue(result, fieldValue);
                        break;
                    case "Int64":
                        fieldValue = BitConverter.ToInt64(receiveData, start);
                        start += 8;
                        type.GetField(field.Name).SetValue(result, fieldValue);
                        break;
                    case "Byte[]":
                        // The length comes from MyTypeAttribute; a field without the attribute
                        // yields an empty array and consumes no bytes.
                        int ArrayLength = GetArrayLengthByAttribute(field);
                        byte[] byteArray = new byte[ArrayLength];

                        for (int i = 0; i < ArrayLength; i++)
                        {
                            byteArray[i] = receiveData[start];
                            start++;
                        }

                        type.GetField(field.Name).SetValue(result, byteArray);
                        break;
                    case "Int32[]":
                        int Int32ArrayLength = GetArrayLengthByAttribute(field);
                        Int32[] Int32Data = new Int32[Int32ArrayLength];

                        for (int i = 0; i < Int32ArrayLength; i++)
                        {
                            Int32Data[i] = BitConverter.ToInt32(receiveData, start);
                            start += 4;
                        }

                        type.GetField(field.Name).SetValue(result, Int32Data);
                        break;
                    case "UInt32[]":
                        int UInt32ArrayLength = GetArrayLengthByAttribute(field);
                        UInt32[] UInt32Data = new UInt32[UInt32ArrayLength];

                        for (int i = 0; i < UInt32ArrayLength; i++)
                        {
                            UInt32Data[i] = BitConverter.ToUInt32(receiveData, start);
                            start += 4;
                        }

                        type.GetField(field.Name).SetValue(result, UInt32Data);
                        break;
                    case "Int16[]":
                        int Int16ArrayLength = GetArrayLengthByAttribute(field);
                        Int16[] Int16Data = new Int16[Int16ArrayLength];

                        for (int i = 0; i < Int16ArrayLength; i++)
                        {
                            Int16Data[i] = BitConverter.ToInt16(receiveData, start);
                            start += 2;
                        }

                        type.GetField(field.Name).SetValue(result, Int16Data);

                        break;
                    case "UInt16[]":
                        int UInt16ArrayLength = GetArrayLengthByAttribute(field);
                        UInt16[] UInt16Data = new UInt16[UInt16ArrayLength];

                        for (int i = 0; i < UInt16ArrayLength; i++)
                        {
                            UInt16Data[i] = BitConverter.ToUInt16(receiveData, start);
                            start += 2;
                        }

                        type.GetField(field.Name).SetValue(result, UInt16Data);
                        break;
                    default://需要递归解析成固定的byte
                        // Nested types are cut out by their computed length and parsed separately,
                        // so each nested call starts at offset 0 of its own slice.
                        if (fieldType.IsPrimitive == false)//属性不是一个基本类型
                        {

                            int structLength = 0;// 子结构体的长度

                            // fieldType.GetElementType() 不能用来判断结构体是不是一个数组 引用类型返回null值  需要用 HasElementType 判断结果体是不是一个数组
                            if (fieldType.HasElementType)//fieldType是一个数组
                            {
                                int structArrayLength = GetArrayLengthByAttribute(field);

                                //这块比较恶心了  麻蛋的把类型当成是字符串   而且运行时无法动态改变类型
                                object myInstance;
                                // Only these four element type names are supported, because
                                // GetStructValue needs the element type as a compile-time type
                                // argument; any other name stores null in the field.
                                if (fieldType.GetElementType().Name.Equals("BYTE_45"))
                                {
                                    myInstance = GetStructValue<BYTE_45>(structArrayLength, fieldType.GetElementType(), ref start, receiveData);
                                }
                                else if (fieldType.GetElementType().Name.Equals("BYTE_20"))
                                {
                                    myInstance = GetStructValue<BYTE_20>(structArrayLength, fieldType.GetElementType(), ref start, receiveData);
                                }
                                else if (fieldType.GetElementType().Name.Equals("CHAR_10"))
                                {
                                    myInstance = GetStructValue<Game_10306600.CHAR_10>(structArrayLength, fieldType.GetElementType(), ref start, receiveData);
                                }
                                else if (fieldType.GetElementType().Name.Equals("ChestGetProbability"))
                                {
                                    myInstance = GetStructValue<Game_10306600.ChestGetProbability>(structArrayLength, fieldType.GetElementType(), ref start, receiveData);
                                }
                                else
                                {
                                    myInstance = null;
                                    Debug.LogError(" DataParse解析包的时候错误！！" + fieldType.GetElementType().Name);
                                }

                                type.GetField(field.Name).SetValue(result, myInstance);
                            }
                            else//fieldType 是一个class
                            {
                                // The slice size comes from GetStructLength, so it must equal what
                                // the nested BytesToStruct call consumes.
                                structLength = GetStructLength(fieldType);

                                byte[] subReceiveData = new byte[structLength];

                                Array.Copy(receiveData, start, subReceiveData, 0, structLength);

                                fieldValue = BytesToStruct(subReceiveData, fieldType);

                                start += structLength;

                                type.GetField(field.Name).SetValue(result, fieldValue);
                            }
                        }
                        else
                        {
                            Debug.LogError(" DataParse解析包的时候错误！！");
                            // An unhandled primitive abandons the whole parse and returns null,
                            // which makes the generic BytesToStruct<T> throw when it unboxes.
                            return null;//遇到未知解包方式
                        }
                        break;
                }
            }//foreach 循环结束

        }
        catch (Exception e)
        {
            // Any exception from the reads is passed on to the caller.
            throw e;
        }

        return result;//返回T类型的实例

    }

    /// <summary>
    /// Parses arrayLength consecutive elements, each GetStructLength(elementType) bytes long, and
    /// moves the caller's offset forward through ref. T must be the same type as elementType, or
    /// the cast throws InvalidCastException. For example, three 20-byte elements read from start
    /// 100 cover bytes 100 to 159 and leave start at 160.
    /// </summary>
    private static object GetStructValue<T>(int arrayLength, Type elementType, ref int start, byte[] receiveData) where T : struct
    {
        int elementTypeLength = GetStructLength(elementType);

        T[] resultArray = new T[arrayLength];

        for (int index = 0; index < arrayLength; index++)
        {
            byte[] subReceiveData = new byte[elementTypeLength];

            Array.Copy(receiveData, start, subReceiveData, 0, elementTypeLength);

            resultArray[index] = (T)(BytesToStruct(subReceiveData, elementType));

            start = start + elementTypeLength;
        }

        // Returned as object so SetValue can assign the typed T[] to the field.
        return resultArray;
    }
    #endregion

    #region 获取结构体的byte数组长度

    /// <summary>
    /// 获取结构体的byte[] 长度
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static int GetStructLength<T>()
    {
        Type type = typeof(T);

        return GetStructLength(type);
    }

    /// <summary>
    /// Sums field sizes by the same rules BytesToStruct uses to advance, checking the cache first.
    /// For example, EncryptHead gives 4 (uint) + 4 (int) + 8 (byte[] with MyType(8)) = 16.
    /// </summary>
    public static int GetStructLength(Type type)
    {
        int Length = 0;

        if (DicStructLength.ContainsKey(type.Name))
        {
            return DicStructLength[type.Name];
        }

        //循环遍历当前结构体的成员，求和
        foreach (var field in type.GetFields())
        {
            Type fieldType = field.FieldType;

            switch (fieldType.Name)
            {
                case "Int32":
                case "UInt32":
                    Length += 4;
                    break;
                case "Byte":
                    Length += 1;
                    break;
                case "Int16":
                case "UInt16":
                    Length += 2;
                    break;
                case "Int64":
                case "UInt64":
                    Length += 8;
                    break;
                // Byte arrays count exactly their MyType length, and 0 when the attribute is
                // missing.
                case "Byte[]"://这四种固定了长度 就不用判断了  咱们这个项目中有特殊类型也有byte[] 根据自定义特性(Attribute)来区分
                    int copyByteArrayLength = GetArrayLengthByAttribute(field);

                    Length += copyByteArrayLength;
                    break;
                case "Int32[]":
                case "UInt32[]":
                    int copyArrayLength = GetArrayLengthByAttribute(field);

                    Length += copyArrayLength * 4;
                    break;
                case "Int16[]":
                case "UInt16[]":
                    int copyArrayLength1 = GetArrayLengthByAttribute(field);
                    Length += copyArrayLength1 * 2;
                    break;
                default://需要递归解析成固定的byte
                    if (fieldType.IsPrimitive == false && !fieldType.HasElementType)//属性不是一个基本类型
                    {
                        Length += GetStructLength(fieldType);
                    }

                    else if (fieldType.IsPrimitive == false && fieldType.HasElementType)//fieldType是一个数组
                    {

                        int copyArrayLength2 = GetArrayLengthByAttribute(field);

                        // Struct arrays count as the attribute length times the element size,
                        // computed recursively.
                        Length += copyArrayLength2 * GetStructLength(fieldType.GetElementType());
                    }
                    else
                    {
                        // An unhandled primitive contributes 0 bytes after the error is logged.
                        Debug.LogError(" 获取类型的长度错误！！  type.Name:" + type.Name + "  fieldType.Name:" + fieldType.Name);
                    }

                    break;
            }
        }//foreach 循环结束

        // The check keeps Add from throwing if a nested call already stored the same name.
        if (!DicStructLength.ContainsKey(type.Name))
        {

            DicStructLength.Add(type.Name, Length);
        }

        return Length;
    }

    #endregion
    #region 把byte[]转换为结构体T

    /// <summary>
    /// 把byte[]转换为结构体T
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="receiveData"></param>
    /// <returns></returns>
    public static T BytesToStruct<T>(byte[] receiveData) where T : struct
    {
        Type type = typeof(T);

        // Unboxes the result; if the non-generic overload returned null, this cast throws
        // NullReferenceException.
        return (T)BytesToStruct(receiveData, type);
    }


    #endregion
    #region 接受的数组的处理
    /// <summary>
    /// 把byte数组分割成2个part
    /// </summary>
    /// <param name="data">需要分割的byte数组</param>
    /// <param name="msg">截取后剩余的数组</param>
    /// <param name="dataLength">包头需要的长度</param>
    /// <returns></returns>
    public static byte[] ReceiveData(byte[] data, out byte[] msg, int dataLength)
    {
        // Splits data into the first dataLength bytes, which are returned, and the rest, which
        // goes to msg. For example, 20 bytes with dataLength 16 returns 16 bytes and sets msg to
        // the last 4. A dataLength greater than data.Length throws.
        byte[] mainMsg = new byte[dataLength];
        byte[] extMsg = new byte[data.Length - dataLength];
        Array.Copy(data, 0, mainMsg, 0, dataLength);
        Array.Copy(data, dataLength, extMsg, 0, data.Length - dataLength);
        msg = extMsg;
        return mainMsg;
    }
    /// <summary>
    /// 将一个由byte[]构成的数组转换成一个结构体构成的集合List
    /// </summary>
    /// <typeparam name="T">结构体</typeparam>
    /// <param name="mainMsg">byte[]构成的数组</param>
    /// <param name="length">结构体的长度</param>
    /// <returns></returns>
    public static List<T> ByteListToStructList<T>(byte[] mainMsg, int length) where T : struct
    {
        List<T> list = new List<T>();
        // Empty input returns before length is used, so a length of 0 causes no error only on this
        // path.
        if (mainMsg.Length <= 0)
        {
            //data报文为空，直接返回这个空的List<T>
            return list;
        }
        // One buffer is reused for every element; BytesToStruct copies the values out into new
        // fields and arrays before the next overwrite.
        byte[] temp = new byte[length];
        // Integer division drops a trailing partial record: 50 bytes with length 16 yield 3
        // structs and leave 2 bytes unused. A length of 0 throws DivideByZeroException.
        for (int i = 0; i < mainMsg.Length / length; i++)
        {
            Array.Copy(mainMsg, i * length, temp, 0, length);//byte[] 这个byte[]每次把2的倍数的byte报文复制到结构体长度的一个byte元数组中
            T t = DataParse_100003300.BytesToStruct<T>(temp);
            list.Add(t);
        }
        return list;
    }



    /// <summary>
    /// 将一个由byte[]构成的数组转换成一个结构体构成的集合List
    /// </summary>
    /// <typeparam name="T">结构体</typeparam>
    /// <param name="mainMsg">byte[]构成的数组</param>
    /// <returns></returns>
    public static List<T> ByteListToStructList<T>(byte[] mainMsg) where T : struct
    {
       // Uses the cached reflected size, so each record must be exactly GetStructLength<T>() bytes
       // long in the input.
       return ByteListToStructList<T>(mainMsg, DataParse_100003300.GetStructLength<T>());
    }

    #endregion

    #region MyTypeAttribute特性
    /// <summary>
    /// Returns Pet from the first MyTypeAttribute on the member, or 0 when there is none.
    /// </summary>
    private static int GetArrayLengthByAttribute(MemberInfo mi)
    {
        //下面就是得到该属性的特性（附加的数据）了
        Attribute[] atts = Attribute.GetCustomAttributes(mi);
        int length = 0;
        foreach (Attribute att in atts)
        {
            if (att is MyTypeAttribute)
            {
                length = ((MyTypeAttribute)att).Pet;
                break;
            }
        }
        return length;
    }
    #endregion


    #region Md5加密
    /// <summary>
    /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters; null or empty input comes
    /// back unchanged.
    /// </summary>
    public static string Encrypt(string input)
    {

        if (string.IsNullOrEmpty(input))
        {
            return input;
        }

        byte[] bytes = Encoding.UTF8.GetBytes(input);

        MD5 md5 = MD5.Create();

        byte[] output = md5.ComputeHash(bytes);

        // BitConverter.ToString gives dash-separated uppercase pairs such as 0A-1B, so the dashes
        // are removed and ToLower follows.
        string result = BitConverter.ToString(output).Replace("-", string.Empty);

        return result.ToLower();

    }
    #endregion

    /// <summary>
    /// 初始化一个指定长度的byte[] 
    /// </summary>
    /// <param name="byteArray"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static byte[] InitByteArray(byte[] byteArray, int length)
    {
        // Copies byteArray into a zero-filled buffer of the given length, so 3 bytes copied into
        // length 61 leave 58 trailing zeros; a source longer than length throws ArgumentException.
        byte[] myByte = new byte[length];

        Array.Copy(byteArray, 0, myByte, 0, byteArray.Length);

        return myByte;
    }

 
  

    /// <summary>
    /// 检查替换表情是否合法
    /// </summary>
    /// <param name="Value"></param>
    /// <returns></returns>
    public static bool IsFacesDefined(string Value)
    {
        // Accepts any string that parses as an int no greater than 60, including negative numbers;
        // non-numeric text returns false.
        int iValue = 0;
        if (int.TryParse(Value, out iValue) == true)
        {
            if (iValue <= 60)
            {
                return true;
            }
        }
        return false;
    }


  

    #region 扩展byte[]
    /// <summary>
    /// 把2个byte数组拷贝到一个dataArra里面
    /// </summary>
    /// <param name="des"></param>
    /// <param name="sou"></param>
    /// <param name="start"></param>
    public static void MemCpy(byte[] des, byte[] sou, int start)
    {
        // Copies all of sou into des from index start with no bounds check; running past the end
        // of des throws IndexOutOfRangeException.
        for (int i = 0; i < sou.Length; i++)
        {
            des[start + i] = sou[i];
        }
    }
    public static void MemCpy(byte[] des, byte[] sou, int start,int length)
    {
        // Copies the first length bytes of sou; both arrays must be long enough for that count.
        for (int i = 0; i < length; i++)
        {
            des[start + i] = sou[i];
        }
    }
    /// <summary>
    /// 重新载入方法,将目标byte数组的第start1位到结束的位置的元素替换为源byte数组第start1位至length个元素
    /// </summary>
    /// <param name="des"></param>
    /// <param name="sou"></param>
    /// <param name="start1"></param>
    /// <param name="start2"></param>
    /// <param name="length"></param>
    public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
    {
        // If either range does not fit, the method returns without copying anything and without
        // reporting an error.
        if (des.Length - start1 < length || sou.Length - start2 < length)
        {
            return;
        }

        for (int i = 0; i < length; i++)
        {
            des[start1 + i] = sou[start2 + i];
        }
    }


    #endregion
}
