using System.Net.Sockets;
using UnityEngine;

namespace Game_10306600
{
/// <summary>
/// 任务信息
/// </summary>
public struct MSG_TaskDailyInfo
{
    /// <summary>
	/// 任务ID
	/// </summary>
	
	public int TaskDailyID;/// <summary>
	/// 游戏ID
	/// </summary>
	
	public int GameID;/// <summary>
	/// 房间等级ID
	/// </summary>
	
	public int iRoomLevel;/// <summary>
	/// 任务名称 
	/// </summary>
	[MyType(50)]
	public byte[]                             szTaskName;/// <summary>
	/// 任务类型
	/// </summary>
	
	public int iTaskType;/// <summary>
	/// 任务总次数
	/// </summary>
	
	public int iTotalCount;/// <summary>
	/// 游戏奖励积分
	/// </summary>
	
	public int iGameBase;/// <summary>
	/// 属性ID
	/// </summary>
	
	public int PropID;/// <summary>
	/// 属性数量
	/// </summary>
	
	public int PropCount;/// <summary>
	/// 金币
	/// </summary>
	
	public int Gold;/// <summary>
	/// 奖券
	/// </summary>
	
	public int iExchangeBill;/// <summary>
	/// 任务描述
	/// </summary>
	[MyType(200)]
	public byte[]                             Detail;/// <summary>
	/// 达成的条件 
	/// </summary>
	[MyType(50)]
	public byte[]                             szCondationDetail;/// <summary>
	/// 任务进度描述
	/// </summary>
	[MyType(50)]
	public byte[]                             szJinduDetail;/// <summary>
	///完成情况 
	/// </summary>
	
	public int iTaskTimes;/// <summary>
	/// 显示的排序 小的优先显示
	/// </summary>
	
	public int iSortIndex;
	
	
	public MSG_TaskDailyInfo(int a) : this()
	{
		this.szTaskName = new byte[50];
		this.Detail = new byte[200];
		this.szCondationDetail = new byte[50];
		this.szJinduDetail = new byte[50];
	}
};
}
