/*
 * Converts between objects and packed byte buffers by reflection. It walks a type's public fields
 * in GetFields order and writes or reads each one in BitConverter's platform byte order, with no
 * padding between fields. Arrays carry no length on the wire. Decoding and size calculation take
 * the element count from a MyTypeAttribute on the field, while encoding writes whatever length the
 * array currently holds, so the two sides match only when arrays are allocated at their attribute
 * length. Nested structs recurse, and their sizes come from GetStructLength, which caches totals
 * by type name. The remaining helpers split buffers, slice them into record lists, copy bytes, pad
 * arrays and hash strings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

namespace Game_11301800
{
	public class DataParse
	{
		public static readonly uint ENCRYPT_MAGIC = 4294967295u;

		/// <summary>
		/// Filled on the first GetStructLength call for each type name and never cleared, so every
		/// later call for that name is a single lookup.
		/// </summary>
		private static Dictionary<string, int> DicStructLength = new Dictionary<string, int>();

		public DataParse()
		{
		}

		/// <summary>
		/// Encodes each public field in turn into a 2048-byte scratch buffer, then returns a copy
		/// trimmed to the bytes actually written; a struct holding an int and a byte yields 5
		/// bytes.
		/// </summary>
		public static byte[] StructToBytes(object obj)
		{
			byte[] bytes = new byte[2048];
			int startIndex = 0;
			Type type = obj.GetType();
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				Type fieldType = fieldInfo.FieldType;
				byte[] array;
				switch (fieldType.Name)
				{
					case "Int32":
						array = BitConverter.GetBytes((int)type.GetField(fieldInfo.Name).GetValue(obj));
						break;
					case "UInt32":
						array = BitConverter.GetBytes((uint)type.GetField(fieldInfo.Name).GetValue(obj));
						break;
					case "Byte":
						array = new byte[1];
						array[0] = (byte)type.GetField(fieldInfo.Name).GetValue(obj);
						break;
					case "Int16":
						array = BitConverter.GetBytes((short)type.GetField(fieldInfo.Name).GetValue(obj));
						break;
					case "UInt16":
						array = BitConverter.GetBytes((ushort)type.GetField(fieldInfo.Name).GetValue(obj));
						break;
					case "Int64":
						array = BitConverter.GetBytes((long)type.GetField(fieldInfo.Name).GetValue(obj));
						break;
					// Byte arrays are written at their current length with no length prefix; a
					// null array throws when MemCpy reads its length.
					case "Byte[]":
					{
						byte[] array2 = (byte[])type.GetField(fieldInfo.Name).GetValue(obj);
						array = array2;
						break;
					}
					case "Int32[]":
					{
						int[] array3 = (int[])type.GetField(fieldInfo.Name).GetValue(obj);
						// Each element takes 4 bytes at offset index × 4, so [1, 2] becomes 8
						// bytes.
						array = new byte[array3.Length * 4];
						int num3 = 0;
						for (int k = 0; k < array3.Length; k++)
						{
							byte[] bytes3 = BitConverter.GetBytes(array3[k]);
							DataParse.MemCpy(array, bytes3, num3);
							num3 += 4;
						}
						break;
					}
					case "UInt32[]":
					{
						uint[] array4 = (uint[])type.GetField(fieldInfo.Name).GetValue(obj);
						array = new byte[array4.Length * 4];
						int num4 = 0;
						for (int l = 0; l < array4.Length; l++)
						{
							byte[] bytes4 = BitConverter.GetBytes(array4[l]);
							DataParse.MemCpy(array, bytes4, num4);
							num4 += 4;
						}
						break;
					}
					case "Int16[]":
					{
						short[] array5 = (short[])type.GetField(fieldInfo.Name).GetValue(obj);
						array = new byte[array5.Length * 2];
						int num5 = 0;
						for (int m = 0; m < array5.Length; m++)
						{
							byte[] bytes5 = BitConverter.GetBytes(array5[m]);
							DataParse.MemCpy(array, bytes5, num5);
							num5 += 2;
						}
						break;
					}
					case "UInt16[]":
					{
						ushort[] array6 = (ushort[])type.GetField(fieldInfo.Name).GetValue(obj);
						array = new byte[array6.Length * 2];
						int num6 = 0;
						for (int i = 0; i < array6.Length; i++)
						{
							byte[] bytes6 = BitConverter.GetBytes(array6[i]);
							DataParse.MemCpy(array, bytes6, num6);
							num6 += 2;
						}
						break;
					}
					default:
						// Non-primitive fields that are arrays of types not listed above,
						// including struct and long arrays, log an error and contribute one zero
						// byte; plain nested structs are encoded recursively and appended inline.
						if (fieldType.IsPrimitive == false)
						{
							if (fieldType.HasElementType)
							{
								UnityEngine.Debug.LogError("打包错误！！！不能够使用结构体数组  type.Name:" + type.Name);
								array = new byte[1];
							}
							else
							{
								array = DataParse.StructToBytes(type.GetField(fieldInfo.Name).GetValue(obj));
							}
						}
						else
						{
							// Other primitives such as bool or float are not encoded; an error is
							// logged and a single zero byte takes their place.
							UnityEngine.Debug.LogError(" 打包错误！！！！   type.Name:" + type.Name);
							array = new byte[1];
						}
						break;
				}
				// startIndex advances by exactly the bytes written, so fields sit back to back
				// with no alignment.
				DataParse.MemCpy(bytes, array, startIndex);
				startIndex += array.Length;
			}
			byte[] array7 = new byte[startIndex];
			Array.Copy(bytes, array7, array7.Length);
			return array7;
		}

		/// <summary>
		/// Decodes receiveData from offset 0 into a new instance of type, reading fields in the
		/// same order and sizes StructToBytes writes. The instance stays boxed as object, so each
		/// SetValue updates it rather than a copy of a struct. Reading past the end of receiveData
		/// throws.
		/// </summary>
		public static object BytesToStruct(byte[] receiveData, Type type)
		{
			object result = Activator.CreateInstance(type);
			int num = 0;
			try
			{
				foreach (FieldInfo fieldInfo in type.GetFields())
				{
					Type fieldType = fieldInfo.FieldType;
					object value;
					switch (fieldType.Name)
					{
						case "Int32":
						{
							value = BitConverter.ToInt32(receiveData, num);
							num += 4;
							type.GetField(fieldInfo.Name).SetValue(result, value);
							break;
						}
						case "UInt32":
						{
							value = BitConverter.ToUInt32(receiveData, num);
							num += 4;
							type.GetField(fieldInfo.Name).SetValue(result, value);
							break;
						}
						case "Byte":
						{
							value = receiveData[num];
							num++;
							type.GetField(fieldInfo.Name).SetValue(result, value);
							break;
						}
						case "Int16":
						{
							value = BitConverter.ToInt16(receiveData, num);
							num += 2;
							type.GetField(fieldInfo.Name).SetValue(result, value);
							break;
						}
						case "UInt16":
						{
							value = BitConverter.ToUInt16(receiveData, num);
							num += 2;
							type.GetField(fieldInfo.Name).SetValue(result, value);
							break;
						}
						case "Int64":
						{
							value = BitConverter.ToInt64(receiveData, num);
							num += 8;
							type.GetField(fieldInfo.Name).SetValue(result, value);
							break;
						}
						case "Byte[]":
						{
							// The element count comes from the field's MyTypeAttribute; without
							// one the array is empty and consumes no bytes.
							int arrayLengthByAttribute = DataParse.GetArrayLengthByAttribute(fieldInfo);
							byte[] array = new byte[arrayLengthByAttribute];
							for (int j = 0; j < arrayLengthByAttribute; j++)
							{
								array[j] = receiveData[num];
								num++;
							}
							type.GetField(fieldInfo.Name).SetValue(result, array);
							break;
						}
						case "Int32[]":
						{
							int arrayLengthByAttribute2 = DataParse.GetArrayLengthByAttribute(fieldInfo);
							int[] array2 = new int[arrayLengthByAttribute2];
							for (int k = 0; k < arrayLengthByAttribute2; k++)
							{
								array2[k] = BitConverter.ToInt32(receiveData, num);
								num += 4;
							}
							type.GetField(fieldInfo.Name).SetValue(result, array2);
							break;
						}
						case "UInt32[]":
						{
							int arrayLengthByAttribute3 = DataParse.GetArrayLengthByAttribute(fieldInfo);
							uint[] array3 = new uint[arrayLengthByAttribute3];
							for (int l = 0; l < arrayLengthByAttribute3; l++)
							{
								array3[l] = BitConverter.ToUInt32(receiveData, num);
								num += 4;
							}
							type.GetField(fieldInfo.Name).SetValue(result, array3);
							break;
						}
						case "Int16[]":
						{
							int arrayLengthByAttribute4 = DataParse.GetArrayLengthByAttribute(fieldInfo);
							short[] array4 = new short[arrayLengthByAttribute4];
							for (int m = 0; m < arrayLengthByAttribute4; m++)
							{
								array4[m] = BitConverter.ToInt16(receiveData, num);
								num += 2;
							}
							type.GetField(fieldInfo.Name).SetValue(result, array4);
							break;
						}
						case "UInt16[]":
						{
							int arrayLengthByAttribute5 = DataParse.GetArrayLengthByAttribute(fieldInfo);
							ushort[] array5 = new ushort[arrayLengthByAttribute5];
							for (int n = 0; n < arrayLengthByAttribute5; n++)
							{
								array5[n] = BitConverter.ToUInt16(receiveData, num);
								num += 2;
							}
							type.GetField(fieldInfo.Name).SetValue(result, array5);
							break;
						}
						default:
						{
							if (fieldType.IsPrimitive == false)
							{
								if (fieldType.HasElementType)
								{
									// Struct arrays decode only for BYTE_5, BYTE_2 and BYTE_19
									// elements, each element taking GetStructLength bytes; any
									// other element type leaves the field null and logs an error.
									int arrayLengthByAttribute6 = DataParse.GetArrayLengthByAttribute(fieldInfo);
									object value2;
									if (fieldType.GetElementType().Name.Equals("BYTE_5"))
									{
										value2 = DataParse.GetStructValue<BYTE_5>(arrayLengthByAttribute6, fieldType.GetElementType(), ref num, receiveData);
									}
									else if (fieldType.GetElementType().Name.Equals("BYTE_2"))
									{
										value2 = DataParse.GetStructValue<BYTE_2>(arrayLengthByAttribute6, fieldType.GetElementType(), ref num, receiveData);
									}
									else if (fieldType.GetElementType().Name.Equals("BYTE_19"))
									{
										value2 = DataParse.GetStructValue<BYTE_19>(arrayLengthByAttribute6, fieldType.GetElementType(), ref num, receiveData);
									}
									else
									{
										value2 = null;
										UnityEngine.Debug.LogError(" DataParse解析包的时候错误: " + fieldType.GetElementType().Name);
									}
									type.GetField(fieldInfo.Name).SetValue(result, value2);
								}
								else
								{
									// A nested struct gets its own slice of exactly its computed
									// size, is decoded recursively, and num then skips past it.
									int num2 = DataParse.GetStructLength(fieldType);
									byte[] array6 = new byte[num2];
									Array.Copy(receiveData, num, array6, 0, num2);
									value = DataParse.BytesToStruct(array6, fieldType);
									num += num2;
									type.GetField(fieldInfo.Name).SetValue(result, value);
								}
							}
							else
							{
								UnityEngine.Debug.LogError(" DataParse解析包的时候错误！！");
								// An unhandled primitive field type aborts the whole decode with
								// null, which BytesToStruct<T> then cannot unbox into a struct.
								return null;
							}
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Builds an array of arrayLength elements, decoding each from its own structLength-byte
		/// slice, and advances the caller's offset through ref so decoding resumes right after the
		/// array.
		/// </summary>
		private static object GetStructValue<T>(int arrayLength, Type elementType, ref int start, byte[] receiveData) where T : struct
		{
			int structLength = DataParse.GetStructLength(elementType);
			T[] array = new T[arrayLength];
			for (int i = 0; i < arrayLength; i++)
			{
				byte[] array2 = new byte[structLength];
				Array.Copy(receiveData, start, array2, 0, structLength);
				array[i] = (T)((object)DataParse.BytesToStruct(array2, elementType));
				start += structLength;
			}
			return array;
		}

		public static int GetStructLength<T>()
		{
			return DataParse.GetStructLength(typeof(T));
		}

		/// <summary>
		/// Sums field sizes with the same rules BytesToStruct uses when reading: fixed widths for
		/// primitives, attribute counts times element size for arrays, and recursion for structs.
		/// For example, AccountTag has two int arrays of 180 and one int, so 180×4 + 180×4 + 4 =
		/// 1444 bytes. Unsupported primitives add nothing and log an error.
		/// </summary>
		public static int GetStructLength(Type type)
		{
			int num = 0;
			if (DataParse.DicStructLength.ContainsKey(type.Name))
			{
				return DataParse.DicStructLength[type.Name];
			}
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				Type fieldType = fieldInfo.FieldType;
				switch (fieldType.Name)
				{
					case "Int32":
					case "UInt32":
					{
						num += 4;
						continue;
					}
					case "Byte":
					{
						num++;
						continue;
					}
					case "Int16":
					case "UInt16":
					{
						num += 2;
						continue;
					}
					case "Int64":
					{
						num += 8;
						continue;
					}
					case "Byte[]":
					{
						int arrayLengthByAttribute = DataParse.GetArrayLengthByAttribute(fieldInfo);
						num += arrayLengthByAttribute;
						continue;
					}
					case "Int32[]":
					case "UInt32[]":
					{
						int arrayLengthByAttribute2 = DataParse.GetArrayLengthByAttribute(fieldInfo);
						num += arrayLengthByAttribute2 * 4;
						continue;
					}
					case "Int16[]":
					case "UInt16[]":
					{
						int arrayLengthByAttribute3 = DataParse.GetArrayLengthByAttribute(fieldInfo);
						num += arrayLengthByAttribute3 * 2;
						continue;
					}
					default:
					{
						if (fieldType.IsPrimitive == false)
						{
							if (fieldType.HasElementType)
							{
								int arrayLengthByAttribute4 = DataParse.GetArrayLengthByAttribute(fieldInfo);
								num += arrayLengthByAttribute4 * DataParse.GetStructLength(fieldType.GetElementType());
							}
							else
							{
								num += DataParse.GetStructLength(fieldType);
							}
						}
						else
						{
							UnityEngine.Debug.LogError(" 获取类型的长度错误！！  type.Name:" + type.Name + "  fieldType.Name:" + fieldType.Name);
						}
						continue;
					}
				}
			}
			// The check avoids Add, which throws on a key that is already present.
			if (!DataParse.DicStructLength.ContainsKey(type.Name))
			{
				DataParse.DicStructLength.Add(type.Name, num);
			}
			return num;
		}

		public static T BytesToStruct<T>(byte[] receiveData) where T : struct
		{
			Type typeFromHandle = typeof(T);
			return (T)((object)DataParse.BytesToStruct(receiveData, typeFromHandle));
		}

		/// <summary>
		/// Splits data at dataLength: the first dataLength bytes are returned and the rest goes to
		/// msg, so 10 bytes with dataLength 4 give a 4-byte result and a 6-byte msg. A dataLength
		/// larger than data throws.
		/// </summary>
		public static byte[] ReceiveData(byte[] data, out byte[] msg, int dataLength)
		{
			byte[] array = new byte[dataLength];
			byte[] array2 = new byte[data.Length - dataLength];
			Array.Copy(data, 0, array, 0, dataLength);
			Array.Copy(data, dataLength, array2, 0, data.Length - dataLength);
			msg = array2;
			return array;
		}

		/// <summary>
		/// Slices mainMsg into consecutive records of length bytes and decodes each one, dropping a
		/// trailing partial record, so 25 bytes at length 8 give three items. The single scratch
		/// array is reused across records, which works because decoding copies every value out of
		/// it.
		/// </summary>
		public static List<T> ByteListToStructList<T>(byte[] mainMsg, int length) where T : struct
		{
			List<T> list = new List<T>();
			if (mainMsg.Length <= 0)
			{
				return list;
			}
			byte[] array = new byte[length];
			for (int i = 0; i < mainMsg.Length / length; i++)
			{
				Array.Copy(mainMsg, i * length, array, 0, length);
				list.Add(DataParse.BytesToStruct<T>(array));
			}
			return list;
		}

		/// <summary>
		/// Uses T's computed layout size as the record length.
		/// </summary>
		public static List<T> ByteListToStructList<T>(byte[] mainMsg) where T : struct
		{
			return DataParse.ByteListToStructList<T>(mainMsg, DataParse.GetStructLength<T>());
		}

		/// <summary>
		/// Returns Pet from the first attribute whose exact type is MyTypeAttribute; subclasses do
		/// not match, and 0 is returned when none is present.
		/// </summary>
		private static int GetArrayLengthByAttribute(MemberInfo mi)
		{
			object[] customAttributes = Attribute.GetCustomAttributes(mi);
			int i = 0;
			while (i < customAttributes.Length)
			{
				if (customAttributes[i].GetType() == typeof(MyTypeAttribute))
				{
					return ((MyTypeAttribute)customAttributes[i]).Pet;
				}
				i++;
			}
			return 0;
		}

		/// <summary>
		/// Returns the 32-character lowercase hexadecimal MD5 of the UTF-8 bytes, which cannot be
		/// reversed; null and empty input come back unchanged.
		/// </summary>
		public static string Encrypt(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return input;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(input);
			HashAlgorithm hashAlgorithm = MD5.Create();
			byte[] value = hashAlgorithm.ComputeHash(bytes);
			string text = BitConverter.ToString(value).Replace("-", string.Empty);
			return text.ToLower();
		}

		/// <summary>
		/// Returns a new array of exactly length bytes, truncating byteArray or padding it with
		/// zeros; 3 bytes into length 5 leave two trailing zeros.
		/// </summary>
		public static byte[] InitByteArray(byte[] byteArray, int length)
		{
			byte[] array = new byte[length];
			Array.Copy(byteArray, 0, array, 0, Math.Min(byteArray.Length, length));
			return array;
		}

		/// <summary>
		/// True only when Value parses as an int no greater than 60, which includes negative
		/// numbers.
		/// </summary>
		public static bool IsFacesDefined(string Value)
		{
			int num = 0;
			return int.TryParse(Value, out num) && num <= 60;
		}

		/// <summary>
		/// Copies all of sou into des starting at start, with no bounds check of its own; an
		/// overrun throws.
		/// </summary>
		public static void MemCpy(byte[] des, byte[] sou, int start)
		{
			for (int i = 0; i < sou.Length; i++)
			{
				des[start + i] = sou[i];
			}
		}

		/// <summary>
		/// Copies only the first length bytes of sou into des at start.
		/// </summary>
		public static void MemCpy(byte[] des, byte[] sou, int start, int length)
		{
			for (int i = 0; i < length; i++)
			{
				des[start + i] = sou[i];
			}
		}

		/// <summary>
		/// Copies length bytes from sou at start2 to des at start1, but silently does nothing when
		/// either range would run past the end of its array.
		/// </summary>
		public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
		{
			if (des.Length - start1 < length || sou.Length - start2 < length)
			{
				return;
			}
			for (int i = 0; i < length; i++)
			{
				des[start1 + i] = sou[start2 + i];
			}
		}
	}
}
