/*
 * Plain data holders: the requested room, seat and head count for joining a desk, and a set of
 * payment configuration strings.
 */
using UnityEngine;

public class RequestDestInfo
{
	public ushort RoomID;//选择进的房间号
	public ushort DeskIndex; //当前房间座位号
	public byte DeskCount;//当前房间人数
} 

public class JTPayStruct
{
    public string JTAppid;
    public string JTKey;
    public string JTVector;
    public string JTMerid;
    public string JTComkey;
    public string JTReturn_url;
    public string JTNotice_url;
}
