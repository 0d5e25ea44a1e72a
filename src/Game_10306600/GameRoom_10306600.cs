/*
 * Declares the message ids, state codes, card and sound enums, and plain payload structs for game
 * 10306600. The structs have no methods; array fields take their count from MyTypeAttribute.
 * Per-seat arrays use 5 and full card lists use 15, which is 5 seats times the 3 cards held by the
 * single-hand arrays. GameStation_2 through GameStation_8 each begin with bStation, iVersion and
 * iVersion2, then diverge in field order and content. GameStation_1 holds only the two version
 * bytes.
 */
using UnityEngine;

namespace Game_10306600
{
    /// <summary>
    /// Protocol ids fall into ranges: 1–3 are framework messages, 50–97 cover game flow, end
    /// reasons and extras, 200–201 are end-of-game reports, and 301 is chat.
    /// ASS_GM_GAME_OTHER_USER_COINS (3) is declared late but belongs to the low range. Ids 55–60
    /// are not declared in numeric order either.
    /// </summary>
    public enum ASS_GAME_MSG_TYPE
    {
        ASS_GM_AGREE_GAME = 1,				//同意游戏
        ASS_GM_GAME_STATION= 2,				//游戏状态
       
        ASS_UG_USER_SET	= 50,				//用户状态改变
        ASS_GAME_BEGIN	= 51,				//游戏开始

        ASS_MSG_XIADI	   = 52,				//一轮下底
        ASS_MSG_XIAZHU     = 53,				//下注
        ASS_SEND_CARD		= 53,				//发牌
        ASS_SEND_CARD_MSG   = 54,				//发牌消息

        ASS_MSG_CHECK_RESULT    = 55,           //查看开牌结果
        ASS_MSG_CHECK_RESULT_RSP    = 60,           //开牌结果反馈
        ASS_NEW_TURN		= 56,				//新一轮开始消息
        ASS_CONTINUE_END	= 57,				//结束
        ASS_SEND_FINISH =   58,                 //发送完成
        ASS_SEND_BEGIN_XIAZHU = 59,             //开始下注
        ASS_SEND_BEGIN_SET_BOBO  = 61,          //开始设置玻玻
        ASS_SEND_SET_PI = 62,                   //开始设置皮
        ASS_SEND_BEGIN_FENPAI = 63,             //开始发牌
        ASS_FENPAI_RSP  =64,                    //发牌反馈
        ASS_KAIPAI_MSG = 65,                    //开牌消息
        ASS_KAIPAI_FINISH = 66,                 //开牌完成
        ASS_SET_PI_RSP = 67,                    //设置皮反馈
        ASS_BIPAI_RESULT = 68,                  //比牌结果
        ASS_BIPAI_MSG    =69,                   //比牌消息
        ASS_ZHAPAI_MSG   =70,                   //炸牌消息
        ASS_GETMAXTYPE_MSG =71,                 //获取是大牌消息
        ASS_UPDATEMAXTYPE_MSG = 72,             //更新大牌消息
        ASS_PLAYMUSIC       =73,                //播放音乐
        ASS_REPLACE_OUT_CARD = 80,				//替换出牌 因有时牌大小并不是由花色决定，所以增加该协议

        ASS_NO_CONTINUE_END = 85,       //不按正程序走而结束，客户端需要退出游戏(该协议后面跟client_GameEnd的结构即可)
        ASS_NO_CALL_SCORE_END=86,		//无人叫分的情况下的游戏流局
        ASS_CUT_END	= 87,				//玩家强行离开后，本局游戏结束。该消息只有中端发出
        ASS_SAFE_END	= 88,				//安全结束(extern.h)有定义
        ASS_TERMINATE_END=89,			//管理员终止游戏
        ASS_AHEAD_END	= 90,				//提前结束游戏
        
        ASS_AUTO       = 91,                //托管
        ASS_MESSAGE     = 94,           //服务器发送的信息
        ASS_AI_STATION = 95,            //机器人位置
        ASS_GM_SEND_ALL_CARD_AT_END    =200, //结束时发送本局游戏中所有发出去的牌
        ASS_GM_SEND_USERLOST_INFO   =201,
        ASS_GM_GAME_OTHER_USER_COINS = 3,	//游戏中的其它玩家金币
        ASS_GM_NORMAL_TALK_NEW   = 301,          //普通聊天消息，新的游戏消息标准

        //for big card reward
        ASS_BIGCARD_MSG     = 96, //for big card message
        

        ASS_TeQuan_LookCard = 97 //for new congress game , look card message
    }

    /// <summary>
    /// The three byte fields have no access modifier, so they are private to the struct and cannot
    /// be set from outside it.
    /// </summary>
    struct AutoStruct 
    {
        byte bDeskStation;
        byte bAuto;
        byte bIsNetCut;
    }

    public struct AwardPointStruct  //信息广播
    {
	    public byte		bDeskStation;   //玩家位置
	    public byte		cbRobNtCnt;     //翻倍次数
        public int      iBombNum;       //炸弹数量
    }

    /// <summary>
    /// The codes run in order from 0 (none) to 7, with no gaps.
    /// </summary>
    public enum BACK_CARD_TYPE
    {
        UG_BKCARD_NONE     = 0x0,		//没有
        UG_BKCARD_2K       = 1,		    //2+K
        UG_BKCARD_KING     = 2,		    //大小王
        UG_BKCARD_DOUBLE   = 3,			//墩子
        UG_BKCARD_THREE    = 4,		    //三条
        UG_BKCARD_FLUSH    = 5,		    //同花
        UG_BKCARD_STRAIGHT = 6,			//顺子
        UG_BKCARD_STRAIGHT_FLUSH = 7	//同花顺
    }

    /// <summary>
    /// Every field is an int, including the seat index iFirstXiaZhuStation.
    /// </summary>
    struct BeginXiaZhuStruct
    {
        public int iFirstXiaZhuStation;//第一个下注玩家
	    public int iMaxXiaZhu;//最大下注值
	    public int iMaxNotes;//最大注数
	    public int iTurnCount;////第几轮
    }

    /// <summary>
    /// A suit code takes only the high nibble of a card byte, and each step of 0x10 is the next
    /// suit. Masking with OPERATE_MASK.UG_HUA_MASK (0xF0) gives the suit, and UG_VALUE_MASK (0x0F)
    /// gives the value. For example, 0x25 &amp; 0xF0 = 0x20 (UG_HONG_TAO) and 0x25 &amp; 0x0F = 5.
    /// </summary>
    public enum CARD_HUA
    {
        UG_FANG_KUAI	= 0x00,
        UG_MEI_HUA	= 0x10,    
        UG_HONG_TAO	= 0x20,     
        UG_HEI_TAO	= 0x30,     
        UG_NT_CARD	= 0x40,     
        UG_ERROR_HUA = 0xF0     //花色大小:大王，小王
    }

     /// <summary>
     /// The values are not consecutive (1, 2, 4, 7, 8, 10, ... 39, 41), so code must not step
     /// through them by adding one, and must not treat a missing number as a valid type.
     /// </summary>
     public enum CARD_TYPE
    {
        UG_ERROR_KIND      =0,//错误
        UG_ONLY_ONE        =1,//单牌
        UG_DOUBLE          =2,//对牌
        UG_STRAIGHT        =4,//顺子
        UG_THREE           =7,//三条
        UG_THREE_ONE       =8,//三带一单
        UG_THREE_DOUBLE    =10,//三带一对
        UG_DOUBLE_SEQUENCE =12,//二连对
        UG_THREE_SEQUENCE  =14,//三连张
        //多人出牌增加的牌型
        UG_THREE_ONE_SEQUENCE   =16,//三带一连单
        UG_THREE_DOUBLE_SEQUENCE=20,//三带一连对
        UG_FOUR_TWO			= 24,  //四带二
        UG_FOUR_TWO_DOUBLE  = 26,  //四带二对  

        UG_BOMB            =39,    //炸弹
        UG_KING_BOMB       =41     //对王
    }

       public struct CallScoreStruct
       {
           public byte bDeskStation;
           public int iValue;
           public byte bCallScoreflag;
       }

       /// <summary>
       /// byIsMing and iNotes are ints despite the prefix on the first. bCard holds the winner's
       /// cards, and MyTypeAttribute gives it 3.
       /// </summary>
       public struct EZP_Game_CompareCard
       {
           public byte byFirstPlayer; //先手方
           public byte bySencondPlayer; //后手方
           public byte byWinPlayer; //赢方
           public byte byLostPlayer; //输方   
           public int byIsMing; //为1是明牌 0反之
           public int iNotes; //注数
           [MyTypeAttribute(3)]
           public byte[] bCard;//赢方的牌
       }

       /// <summary>
       /// byPlayer and byCardCount are ints despite their prefix; byCardCount sits beside the
       /// 3-slot byCard array.
       /// </summary>
       public struct EZP_Game_KaiPai
       {
           public int  byPlayer; //那一方开牌
           [MyTypeAttribute(3)]
           public byte[] byCard;//手中的牌
           public  int byCardCount;//个数
           public int iTypeCard;
       }

       //新一轮下注
       struct EZP_Game_NewTurn
       {
           /// <summary>
           /// iXiaZhu is given 5, the same count as the other per-seat arrays in this file.
           /// </summary>
           [MyTypeAttribute(5)]
           public int[] iXiaZhu;//最大注数
           public int iCountNote;
       }

       //设置皮
       public struct EZP_Game_SetPi
       {
           /// <summary>
           /// The bobo amount is an int here, though the field name starts with ll.
           /// </summary>
           public int llBoBoNum;//玻玻的数值
           public int iPlayer;//哪方设置玻玻
           public int iCountNote;
           public int iNtStation;
       }

       //更新大牌
       public struct EZP_Game_UpdateMaxCardType
       {
           [MyTypeAttribute(3)]
           public byte[] bCard;//牌
           public int iCount;//个数
           public int iCardType;//大牌类型
       }

       //炸牌
       public struct EZP_Game_ZhaPai
       {
           /// <summary>
           /// Holds two 3-card sets: bCard is the set laid face down on the table and bCardHand is
           /// the set left in the hand. Each set has its own count field.
           /// </summary>
           public int uDeskStation;//作位
           [MyTypeAttribute(3)]
           public byte[] bCard;//扣到桌面牌
           public int iCountCard;//数量
           [MyTypeAttribute(3)]
           public byte[] bCardHand;//手上牌
           public int iCountCardHand;//数量
       }

       /// <summary>
       /// The values are implicit: TYPE_GIVE_UP is 0 and each following entry is one more, up to
       /// TYPE_ZHAPAI at 7. Game_Audio repeats the same names starting at 10, so an action's sound
       /// id is its value plus 10; for example, TYPE_BIPAI is 6 here and 16 there.
       /// </summary>
       public enum GAME_ACTIVE
       {
           TYPE_GIVE_UP = 0,//弃牌
           TYPE_NOTE,//跟注
           TYPE_ADD,//加注
           TYPE_FOLLOW,//全押
           TYPE_OPENCARD,//开牌
           TYPE_LOOKCARD,//明牌
           TYPE_BIPAI,//比牌
           TYPE_ZHAPAI,//炸牌(闷抢)
       }

       /// <summary>
       /// Only 0 and 1 sit at the bottom; the play phases jump to 20–29, so checking for a phase
       /// means testing that range, not small numbers.
       /// </summary>
       public enum GAME_STATE
       {
           GS_WAIT_SETGAME = 0,	//等待东家设置游戏状态
           GS_WAIT_ARGEE = 1,			//等待玩家开始状态  对应  UC_AGREE_STATE
           GS_BOBO = 20,				//设置玻玻阶段
           GS_SEND_CARD = 21,		//发牌阶段
           GS_XIAZHU = 22,			//下注阶段
           GS_FENPAI = 23,			//分牌阶段
           GS_KAIPAI = 24,			//开牌
           GS_OPEN = 25,				//开牌阶段
           GS_WAIT_NEXT = 26,		//等待下一盘开始 对应 UC_NET_CUT 
           GS_PLAY_GAME = 27,			//已发牌开始游戏(断线重连)
           GS_WAIT_CHEATCARD = 28,		//比牌中(断线重连)
           GS_WAIT_GET_START = 29,		//等待开始(断线重连)
       }

       /// <summary>
       /// The values are implicit and run from GS_FLAG_NORMAL at 0 to GS_FLAG_FAN_BEI at 5.
       /// </summary>
       public enum GAME_STATE_FLAG
       {
           GS_FLAG_NORMAL = 0,//正常
           GS_FLAG_CALL_SCORE,//叫分
           GS_FLAG_ROB_NT,//抢庄阶段
           GS_FLAG_ADD_DOUBLE,//加倍
           GS_FLAG_SHOW_CARD,//明牌
	       GS_FLAG_FAN_BEI,//翻倍
       }

       /// <summary>
       /// USER_WATCH_SIT (6) is declared before USER_DESK_AGREE (5), so declaration order does not
       /// match numeric order; the disconnect and playing states sit apart at 20 and 21.
       /// </summary>
       public enum GAME_STATUS
       {
           USER_NO_STATE = 0,		//无状态
           USER_LOOK_STATE = 1,		//某人已经看牌
           USER_SITTING = 2,			//旁观状态
           USER_ARGEE = 3,			//已经同意
           USER_WATCH_GAME = 4,		//坐下旁观游戏
           USER_WATCH_SIT = 6,
           USER_DESK_AGREE = 5,
           USER_CUT_GAME = 20,		//玩家断线
           USER_PLAY_GAME = 21,		//玩家游戏中
       }

      /// <summary>
      /// Every per-seat array holds 5 entries. bCard holds 15, which is 5 seats × 3 cards. curMoney
      /// is the only long array here, while the bobo values are ints.
      /// </summary>
      public struct GameCutStruct
      {
          [MyTypeAttribute(5)]
          public int[] llBoBoNum;	            //玻玻值
          [MyTypeAttribute(5)]
          public int[] iTurePoint;		        //下注积分
          [MyTypeAttribute(5)]
          public int[] llXiaZhuCount;			//玩家当前下的注	
          public int iBasePoint;				//一盘的底分	
          [MyTypeAttribute(15)]
          public byte[] bCard;			        //本局各门的牌	
          [MyTypeAttribute(5)]
          public int[] iCountCard;				//个数	
          [MyTypeAttribute(5)]
          public int[] iFuWuMoney;				//服务费	
          [MyTypeAttribute(5)]
          public byte[] bIsDiu;					//放弃
          [MyTypeAttribute(5)]
          public long[] curMoney;				//当局得分
      }

      public struct GameDeskUserMoney
      {
          [MyTypeAttribute(5)]
          public long[] lUserCoins;				//玩家本身金币情况
      }
      /// <summary>
      /// Holds only the two version bytes, without the leading bStation that the other station
      /// structs carry.
      /// </summary>
      public struct GameStation_1
      {
          public byte iVersion;				//游戏版本号
          public byte iVersion2;			//游戏版本号
      }
      /// <summary>
      /// iBeginTime and iThinkTime are bytes, so they hold at most 255. This struct stores the
      /// banker seat as the int iNtStation, while the later stations use the byte byZhuang.
      /// </summary>
      struct GameStation_2
      {
          public byte bStation;
          public byte iVersion;				//游戏版本号
          public byte iVersion2;			//游戏版本号
          public byte iBeginTime;			//游戏开始时间
          public byte iThinkTime;			//游戏思考时间
          public int iSkin;
          public int iDizhu;	    		//底注
          public int iDingZhu;				//顶注
          public int iShangXian;			//上限
          public int iNtStation;		//庄家位置

          public int iActiveRewardVaul;//主动奖励
          public int iMaxTurnCount;//最大轮数
          public byte iTaskIndex;//任务索引

          [MyTypeAttribute(5)]
          public byte[] bAuto;//托管
          public int iLeaveTime;//剩余时间

          //下注积分
          [MyTypeAttribute(5)]
          public int[] iBoBoNum;                //玻玻值
      }

      /// <summary>
      /// Same leading fields as GameStation_2, but it adds iMaxTurnCount before byZhuang and a
      /// 5-entry bIsSetBoBo array of byte flags next to iBoBoNum.
      /// </summary>
      struct GameStation_3
      {
          public byte bStation;									//游戏状态
          public byte iVersion;				//游戏版本号
          public byte iVersion2;			//游戏版本号
          public byte iBeginTime;			//游戏开始时间
          public byte iThinkTime;			//游戏思考时间
          public int iSkin;  //皮肤
          public int iDizhu;	    		//底注
          public int iDingZhu;				//顶注
          public int iShangXian;			//上限
          public int iMaxTurnCount;			//最大轮数
          public byte byZhuang;			//庄家位置

          public int iActiveRewardVaul;//主动奖励
          public byte iTaskIndex;//任务索引

          [MyTypeAttribute(5)]
          public byte[] bAuto;//托管
          public int iLeaveTime;//剩余时间

          //玩家本身数据情况
          [MyTypeAttribute(5)]
          public byte[] bIsSetBoBo;				//玻玻设置否
          [MyTypeAttribute(5)]
          public int[] iBoBoNum;				//玻玻值 
      }

      /// <summary>
      /// Unlike the other stations, this one puts byZhuang before iBeginTime and iThinkTime, so
      /// fields cannot be copied by position between station structs.
      /// </summary>
      public struct GameStation_4
      {
          public byte bStation;					//游戏状态
          public byte iVersion;				//游戏版本号
          public byte iVersion2;			//游戏版本号
          public byte byZhuang;			//庄家位置
          public byte iBeginTime;			//游戏开始时间
          public byte iThinkTime;			//游戏思考时间
          public int iSkin;    //皮肤
          public int iDizhu;	    		//底注
          public int iDingZhu;				//顶注
          public int iShangXian;			//上限
          public int iActiveRewardVaul;//主动奖励
          public int iMaxTurnCount;//最大轮数
          /// <summary>
          /// MyTypeAttribute gives 15 here, laid out as 5 seats × 3 cards. The 5-entry
          /// iUserCardCount beside it holds one count per seat.
          /// </summary>
          [MyTypeAttribute(15)]
          public byte[] iUserCardList;			//玩家手中的牌
          [MyTypeAttribute(5)]
          public byte[] iUserCardCount;			//每个玩家牌的数量
          [MyTypeAttribute(5)]
          public int[] iBoBoNum;                //玻玻值
          [MyTypeAttribute(5)]
          public int[] iXiaZhuNum;              //注数
          public int iCountXiaZhuNum;			//新一轮下注	
          public byte iTaskIndex;//任务索引   
          [MyTypeAttribute(5)]
          public byte[] bAuto;//托管
          public int iDeskBigCardPeople;			//当前桌面大牌玩家
          public byte bHaveMaxCard;				//是否是大牌
      }

      /// <summary>
      /// This is the largest snapshot. Beside the hand list it carries a second 15-card list,
      /// iUserZhaPai, with its own per-seat counts, plus per-seat flags for bomb, fold, shown card
      /// and auto play, and the turn counters.
      /// </summary>
      public struct GameStation_5
      {
          public byte bStation;						//游戏状态
          public byte iVersion;				//游戏版本号
          public byte iVersion2;			//游戏版本号
          public byte iBeginTime;			//游戏开始时间
          public byte iThinkTime;			//游戏思考时间
          public int iSkin;      //皮肤
          public int iDizhu;	    		//底注
          public int iDingZhu;				//顶注
          public int iShangXian;			//上限
          public int iMaxTurnCount;			//最大轮数
          public byte byZhuang;			//庄家位置
          public int iCountXiaZhuNum;		//新一轮下注	
          public byte bIsFirstXiaZhu;					//是否第一次下注		
          public int iMaxXiaZhuNum;			//最大下注数
          public int iCanXiaZhu;			//是否能够下注
          [MyTypeAttribute(15)]
          public byte[] iUserCardList;			//玩家手中的牌
          [MyTypeAttribute(5)]
          public byte[] iUserCardCount;			//每个玩家牌的数量
          //炸牌扣在桌面
          [MyTypeAttribute(15)]
          public byte[] iUserZhaPai;			//桌面的牌
          [MyTypeAttribute(5)]
          public int[] iUserZhaPaiCount;		//每个玩家牌的数量
          [MyTypeAttribute(5)]
          public byte[] bIsZhaPai;				//玩家是否炸牌
          //下注积分
          [MyTypeAttribute(5)]
          public int[] iBoBoNum;                //玻玻值
          [MyTypeAttribute(5)]
          public int[] iXiaZhuNum;              //注数
          //玩家本身数据情况
          [MyTypeAttribute(5)]
          public byte[] bAuto;					//托管
          public int iCurXiaZhuPlayer;//当前的玩家
          public int iActiveRewardVaul;//主动奖励
          [MyTypeAttribute(5)]
          public byte[] bIsDiu;					//放弃
          [MyTypeAttribute(5)]
          public byte[] bIsLookCard;				//明牌
          public byte bIsCanLook;					//能否明牌
          public byte bIsCanOpen;					//能否暗开牌
          public byte bIsCanAdd;					//能否加注                    
          [MyTypeAttribute(5)]
          public int[] iCurDo;					//这局干了什么
          public byte iTaskIndex;//任务索引
          public int iLeaveTime;//剩余时间
          public int NoteState; //下注状态
          public int iMaxNotes;					//最大注数
          public int iBeforeNotes;				//上一轮的注数
          public int iTurnCount;					//第几轮
          public int iDeskBigCardPeople;			//当前桌面大牌玩家
          public byte bHaveMaxCard;				//本局是否已经是大牌

      }

      /// <summary>
      /// Shares most fields with GameStation_7; it ends with iFirstDesktion, iSecondDesktion and
      /// iFlag.
      /// </summary>
      public struct GameStation_6
      {
          public byte bStation;						//游戏状态
          public byte iVersion;				//游戏版本号
          public byte iVersion2;			//游戏版本号
          public byte iBeginTime;			//游戏开始时间
          public byte iThinkTime;			//游戏思考时间
          public int iSkin;      //皮肤
          public int iDizhu;	    		//底注
          public int iDingZhu;				//顶注
          public int iShangXian;			//上限
          public int iMaxTurnCount;			//最大轮数
          public byte byZhuang;			//庄家位置
          public int iCountXiaZhuNum;		//新一轮下注	
          public byte bIsFirstXiaZhu;				//是否第一次下注
          public int iMaxXiaZhuNum;			//最大下注数	
          [MyTypeAttribute(15)]
          public byte[] iUserCardList;			//玩家手中的牌
          [MyTypeAttribute(5)]
          public byte[] iUserCardCount;			//每个玩家牌的数量
          //下注积分
          [MyTypeAttribute(5)]
          public int[] iBoBoNum;                //玻玻值
          [MyTypeAttribute(5)]
          public int[] iXiaZhuNum;              //注数
          //玩家本身数据情况
          [MyTypeAttribute(5)]
          public byte[] bAuto;					//托管
          /// <summary>
          /// iActiveRewardVaul is a 5-entry int array here, while every other station struct
          /// declares it as a single int.
          /// </summary>
          [MyTypeAttribute(5)]
          public int[] iActiveRewardVaul;			//自动处理收益值	
          public int iCurXiaZhuPlayer;//当前的玩家
          [MyTypeAttribute(5)]
          public byte[] bIsDiu;					//放弃
          [MyTypeAttribute(5)]
          public byte[] bIsLookCard;				//明牌
          [MyTypeAttribute(5)]
          public int[] iCurDo;					//这局干了什么
          public int iFirstDesktion;
          public int iSecondDesktion;
          public int iFlag;//状态
      }

      //新加的桌面状态
      public struct GameStation_7
      {
          public byte bStation;						//游戏状态
          public byte iVersion;						//游戏版本号
          public byte iVersion2;						//游戏版本号
          public byte iBeginTime;					//游戏开始时间
          public byte iThinkTime;					//游戏思考时间
          public int iSkin;						//皮肤	
          public int iDizhu;	    				//底注
          public int iDingZhu;					//顶注
          public int iShangXian;					//上限
          public int iMaxTurnCount;				//最大轮数
          public byte byZhuang;					//庄家位置
          public int iCountXiaZhuNum;				//新一轮下注	
          public byte bIsFirstXiaZhu;				//是否第一次下注
          public int iMaxXiaZhuNum;				//最大下注数	
          [MyTypeAttribute(15)]
          public byte[] iUserCardList;				//玩家手中的牌
          [MyTypeAttribute(5)]
          public byte[] iUserCardCount;			//每个玩家牌的数量
          //下注积分
          [MyTypeAttribute(5)]
          public int[] iBoBoNum;					//玻玻值
          [MyTypeAttribute(5)]
          public int[] iXiaZhuNum;				//注数
          //玩家本身数据情况
          [MyTypeAttribute(5)]
          public byte[] bAuto;					//托管
          public int iCurXiaZhuPlayer;			//当前的玩家
          [MyTypeAttribute(5)]
          public byte[] bIsDiu;					//放弃
          [MyTypeAttribute(5)]
          public byte[] bIsLookCard;				//明牌
          [MyTypeAttribute(5)]
          public int[] iCurDo;					//这局干了什么
          public int iActiveRewardVaul;			//主动奖励
          public int iFirstDesktion;
          public int iSecondDesktion;
          public int iFlag;						//状态
      }

       /// <summary>
       /// Adds iPlayCard and iPlayLimit as bytes and the int counters iPlayCount and iCardShape
       /// after the shared limit and reward fields.
       /// </summary>
       public struct GameStation_8
       {
           public byte bStation;//游戏状态
           public byte iVersion;				//游戏版本号
           public byte iVersion2;			//游戏版本号
           public byte iPlayCard;//允许出牌
           public byte iBeginTime;			//游戏开始时间
           public byte iThinkTime;			//游戏思考时间
           public int iSkin;  //皮肤
           public int iDizhu;	    		//底注
           public int iDingZhu;				//顶注
           public int iShangXian;			//上限
           public int iActiveRewardVaul;//主动奖励
           public int iMaxTurnCount;//最大轮数

           public int iPlayCount;//当前是第几轮
           public int iCardShape;					//扑克类型
           public byte iPlayLimit;//是否必须出牌
       }

       /// <summary>
       /// Three ranges live together here: hand shapes 0–7, player actions 10–17 (GAME_ACTIVE plus
       /// 10) and music or event sounds from 116 up. The shape numbers do not match Game_Pai_Type
       /// (three of a kind is 7 here and 1 there), so converting between the two needs an explicit
       /// mapping.
       /// </summary>
       public enum Game_Audio
       {
           //牌型
           SH_THREE = 7,//炸弹

           SH_SAME_HUA_CONTINUE = 6,

           SH_SAME_HUA = 5,

           SH_CONTINUE = 4,

           SH_DOUBLE = 3,

           SH_SPECIAL = 1,

           SH_OTHER = 2,

           UG_ERROR_KIND = 0,



           TYPE_GIVE_UP = 10,//弃牌
           TYPE_NOTE,//跟注
           TYPE_ADD,//加注
           TYPE_FOLLOW,//全押
           TYPE_OPENCARD,//开牌
           TYPE_LOOKCARD,//明牌
           TYPE_BIPAI,//比牌
           TYPE_ZHAPAI,//炸牌(闷抢)

           MUSIC_START = 116,//加牌开始
           MUSIC_SENDCARD = 117,//发牌
           MUSIC_CLICK_BUTTON = 118,//点击按钮
           MUSIC_CLICK_CHOUMA = 119,//点击筹码
           MUSIC_MOVE_BUTTON = 120,//移动按钮
           MUSIC_DAOJISHI1 = 126,//倒计时
           MUSIC_DAOJISHI5 = 127,//5秒提示
           MUSIC_XUANPAI = 128,//玩家选牌
           MUSIC_MOVE_CHOUMA = 129,//筹码移动
           MUSIC_WIN_CHOUMA = 130,//筹码赢得
           MUSIC_ZHAPAI = 131,//炸牌
           MUSIC_MAXCARD = 132,//最大牌
           MUSIC_MOVE_FUGUIHUA = 133,//扑克翻转
           MUSIC_VS = 134,//VS动画
           MUSIC_XIAZHU = 135,//下注
           MUSIC_FOLLOWNOTE = 136,//跟注

           MUSIC_TUI_CHU = 150,//推出房间

           MUSIC_DUAN_XIAN = 151,//检测网络

           MUSIC_GAME_START = 152,//开始
           MUSIC_GAME_LOST = 153,//输了
           MUSIC_GAME_WIN = 154,//赢了
        }

       /// <summary>
       /// Valid shapes are 1–7 and PTYPE_ERROR is −1, so 0 is not a declared value.
       /// </summary>
       public enum Game_Pai_Type
       {
           PTYPE_ERROR = -1,			//错误牌型
           PTYPE_THREE = 1,			//三条
           PTYPE_SAME_HUA_CONTINUE = 2,		//同花顺
           PTYPE_SAME_HUA = 3,			//同花
           PTYPE_CONTINUE = 4,			//顺子
           PTYPE_DOUBLE = 5,				//对牌
           PTYPE_SPECIAL = 6,				//235
           PTYPE_OTHER = 7,				//无牌型
       }

       /// <summary>
       /// These are single-bit flags, so states can be combined with OR and tested with AND; for
       /// example, UOGS_CanGen | UOGS_CanADD = 0x0500, and 0x0500 &amp; 0x0400 is nonzero. UOGS
       /// below declares the same four values.
       /// </summary>
       public enum Game_Station_Uogs
       {
           UOGS_CanGen = 0x0100, //可从状态
           UOGS_CanNOTE = 0x0200,//可下注状态
           UOGS_CanADD = 0x0400,//可加注状态  
           UOGS_CanLOCK = 0x0800,//可看牌状态 
       }

       public enum KING_NUM
       {
           /// <summary>
           /// Holds the single constant 2.
           /// </summary>
           KING_COUNT = 2,			//大小王只有2张
       }

       /// <summary>
       /// Only ERR_GR_LOGON_SUCCESS (1) means success. ERR_GR_LIST_PART (11) and ERR_GR_LIST_FINISH
       /// (12) are list codes, and every other value is a failure.
       /// </summary>
       public enum LOGIN_ERROR_TYPE
       {
           ERR_GR_ERROR_UNKNOW = 0,//未知错误
           ERR_GR_LOGON_SUCCESS = 1,	    //成功登陆
           ERR_GR_USER_NO_FIND = 2,	//没有找到指定用户
           ERR_GR_USER_PASS_ERROR = 3,	//用户密码错误
           ERR_GR_USER_VALIDATA = 4,	//用户检验过期
           ERR_GR_USER_IP_LIMITED = 5,	//地址被禁止
           ERR_GR_IP_NO_ORDER = 6,	//地址订位限制
           ERR_GR_ONLY_MEMBER = 7,	//会员限制
           ERR_GR_IN_OTHER_ROOM = 8,	//在其他房间中
           ERR_GR_ACCOUNTS_IN_USE = 9,	//用户已经在使用中
           ERR_GR_PEOPLE_FULL = 10, 	//已经满
           ERR_GR_LIST_PART = 11,		//部分信息
           ERR_GR_LIST_FINISH = 12,	//信息列表完毕
           ERR_GR_STOP_LOGON = 13,	//禁止登陆
           ERR_GR_NOMONEY = 14,		//现有金币不足最低进入额
           ERR_GR_MATCH_LOGON = 15,	//比赛开始了，不能再进
           ERR_GR_TIME_OVER = 16,	//比赛时间到了
           ERR_GR_USER_LOCK = 17,	//此用户被锁定，不准登陆
           ERR_GR_GM_LOCK = 18,		//同一IP用户限制
           ERR_GR_LAWLESS = 19,	    //游戏未开始，游戏重新开始
		   ERR_GR_MAXMONEY = 20,		// 现有金币大于最高限度
		   ERR_GR_USERLEVEL = 21		// 等级不够
       }

       public struct MSG_C_OPEN_CHEST
       {
           public int iUserID;
           public int iPropID;
           public int iRoomID;
       }

       /// <summary>
       /// szErrReason is a raw byte array given 100 by MyTypeAttribute, not a string.
       /// </summary>
       public struct MSG_GP_R_Logon_Failed
       {
           public int iPwdErrChance;										// 密码试流次数
           [MyTypeAttribute(100)]
           public byte[] szErrReason;					// 登陆失败原因
       }

       public struct MSG_GP_USER_REFLASH
       {
           public int dwUserID;										// 用户的id
           public int dwMoney;//游戏币
           public int dwBank;//保险柜
           public int dwTreasure;	                                    // 财富值
           public int iExperience;//经验值
           public int iExchangeBill;                                        // 奖券数 
           public int iLevel;													// 游戏级别
           public int iMaxExpVal;//经验最大值
           public int iVipLevel;	//vip等级							
           public int iVipFace;//等级达到头像								
           public int iVipAnimation;//等级达到动画							
           public int iCurUseCarLevel;//当前使用的座驾							
       }

       public struct MSG_GR_LeftWait
       {
           public int iUserID;
       }

       public struct MSG_GR_R_UserAgree
       {
           public byte bDeskNO;
           public byte bDeskStation;
           public byte bAgreeGame;
       }

       /// <summary>
       /// dwUserID is unsigned here, while the other user-id fields in this file are signed ints.
       /// </summary>
       public struct MSG_GR_R_UserPoint
       {
           public uint dwUserID;							    //用户ID
           public int dwPoint;//用户积分
           public int nExp;
           public int dwMoney;//用户游戏币
           public byte bWinCount;//胜局
           public byte bLostCount;//负局
           public byte bMidCount;//和局数
           public byte bCutCount;	//断线数							
           public int iTaxCom;
           public int iState;
           public int iTaskIndex;
           public int iTaskAwardUnit;
           public int iPerformLevel;//表现等级
           public int iPlayerPlayCnt;//玩家游戏场次
       }

       public struct MSG_GR_TaskUserRecord
       {
           public int TaskDailyID;				//任务ID
           public int iFinishCount;				//任务当前完成的次数
           public int Status;					//任务当前的领取状态
           public long tmStartData;			//小游戏任务开始时间
           public int iTaskTmLeft;				//小游戏任务剩余时间
       }
       /// <summary>
       /// tmInvaliad is a ulong, unlike the long tmStartData in MSG_GR_TaskUserRecord.
       /// </summary>
       public struct MSG_HARRP_REWARD
       {
           public int iRewardStyle;//奖励类型
           public int iRewardType;//大小奖
           public int iPropID;//道具id
           public int iRewardAmount;//奖励数动
           public ulong tmInvaliad;//过期时间
       }

       public struct MSG_REWARD_CHEST
       {
           public int iPropId;//道具id
           public int iActionType;
           public int iRoomID;
           public int iPropCount;
       }

       public struct MSG_SRV_CHEST_REWARD_STRA1
       {
           public int iGameID;//游戏ID
           public int iRoomLevel;//房间级别
           public int iTotalNum;//今天游戏总数
       }

       /// <summary>
       /// The two masks split a card byte into its high and low nibble, and together they cover all
       /// 8 bits.
       /// </summary>
       public enum OPERATE_MASK//扑克类型
        {
            UG_HUA_MASK = 0xF0,			//花色掩码
            UG_VALUE_MASK = 0x0F			//数值掩码
        }

       /// <summary>
       /// bCard is given 4 by MyTypeAttribute, one more than the 3-card arrays in the other
       /// payloads.
       /// </summary>
       public struct SendACardStruct
       {
           public byte bDeskStation;
           public int iFaiPaiStation;				//那桌发牌
           [MyTypeAttribute(4)]
           public byte[] bCard;					//发的牌
           public int nTaskIndex;					//任务ID
       }

      struct SendAllCardStruct
      {
          public byte bDeskStation;						//出牌玩家
          [MyTypeAttribute(3)]
          public byte[] bCard;							//牌数据
          public int iCardCount;							//牌个数
      }

      /// <summary>
      /// Each entry nests up to 5 StrResultInfo rows, and iCountList travels beside them.
      /// </summary>
      public struct SendResultInfo
       {
           public int iUserID;
           public int iDeskStation;
            public  int iCountList;
           [MyTypeAttribute(5)]
           public StrResultInfo[] iResultList;
       }

      /// <summary>
      /// Nests up to 5 SendResultInfo entries, each with up to 5 StrResultInfo rows, so one message
      /// can hold up to 5 × 5 = 25 rows; iCountNum travels beside them.
      /// </summary>
      public struct SendResultMsg
       {
           public int iCountNum;
           [MyTypeAttribute(5)]
           public SendResultInfo[] sInfo;
       }
      public struct ShowCardCountStruct
      {
          public byte	bIsShow;						//是否完成退出任务
      }

       public struct StrResultInfo
      {
          public int iMoney;
          public int iDeskStation;
          public int iUserID;
      }

       /// <summary>
       /// Only ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC is 0; a read failure is −1, and 5 marks a task
       /// state that has not been fetched yet.
       /// </summary>
       public enum TASKDAILY_CUR_TASK_CODE
      {
          ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR = -1,				//读取失败
          ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC = 0,				//读取成功
          ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET = 1,				//用户当前不能领取任务
          ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK = 2,				//用户当前不能领取任务
          ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD = 3,			//当前任务完成，等待领取奖励
          ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP = 4,			//当前任务完成，而且奖励领取完毕,无法领取。（只能是奖励任务。）
          ASS_RES_TASKDAILY_CUR_TASK_CODE_INIT = 5,				//还未取得任务状态
      }

      /// <summary>
      /// Holds 5 entries of BYTE_3, one per seat, in a field with no access modifier.
      /// </summary>
      struct TeQuanLookCard
      {
	        [MyTypeAttribute(5)]
            public BYTE_3 [] bCard;			//玩家手中牌
      }

       /// <summary>
       /// Declares the same names and bit values as Game_Station_Uogs, from 0x0100 to 0x0800.
       /// </summary>
       public enum UOGS
       {
           UOGS_CanGen = 0x0100, //可跟状态 
           UOGS_CanNOTE = 0x0200,//可下注状态
           UOGS_CanADD = 0x0400,//可加注状态   
           UOGS_CanLOCK = 0x0800,//可看牌状态 
       }
       
       public struct tagDouble
       {
           public int nDeskStation;//位置
           public byte bDouble;//下注加倍
           public int iMinLimitMeony;//最小限制钱
       }

       public struct tagJingBao
       {
           public int nDeskStation;
           public int iCardCount;
       }

       /// <summary>
       /// cbTotalSunshine is an int despite its prefix, while cbDeskStation is a byte.
       /// </summary>
       public struct tagSCUserPickSunshine
       {
           public byte cbDeskStation;		//谁摘了
           public int cbTotalSunshine;	//摘了多少阳光
       }

       /// <summary>
       /// cbChairID and cbAddScore are bytes, so an added score above 255 does not fit; cbTotal is
       /// an int.
       /// </summary>
       public struct tagUserPowerChange
       {
           public byte cbChairID;		//修改玩家的椅子ID
           public byte cbAddScore;		//增加分数
           public int cbTotal;	    //修改玩家阳光总数
       }

}
