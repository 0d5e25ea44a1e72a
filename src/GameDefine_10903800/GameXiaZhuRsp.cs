using UnityEngine;

namespace GameDefine_10903800
{
    // 服务器消息

    // 下注回复(服务器端使用)
    public struct GameXiaZhuRsp
    {
       /// <summary>
       /// The int argument is ignored; it only lets callers run the struct constructor, which
       /// zeroes every field.
       /// </summary>
       public GameXiaZhuRsp(int a) : this()
       {
       }
       public int itype; // 点击的区域
       public long iCountNote; // 点击的区域下的注数
	   public long iNum;		// 筹码值
	   public byte bDeskStation;	// 筹码是下给那个玩家的
       public long iTotalNote;	// 总金额
	   public long iAiNoteNum;		// 机器人下注总额
       public byte bIsAiNote;		// 是否是机器人服务端下注
       public long iCanNote;
    }
}
