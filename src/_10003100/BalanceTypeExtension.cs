namespace _10003100
{
	/// <summary>
	/// The suit sits in the high nibble and the rank in the low nibble of a card byte; for example
	/// 0x2A &amp; UG_HUA_MASK = 0x20 (hearts) and 0x2A &amp; UG_VALUE_MASK = 0x0A.
	/// </summary>
	public enum CARD_HUA
	{
		UG_FANG_KUAI = 0x00,		/**< 方块 */
		UG_MEI_HUA = 0x10,		/**< 梅花 */
		UG_HONG_TAO = 0x20,	/**< 红桃 */
		UG_HEI_TAO = 0x30,		/**< 黑桃 */
		/// <summary>
		/// 0x40 falls outside the four regular suits, so masking a byte with UG_HUA_MASK can also
		/// give this value.
		/// </summary>
		UG_NT_CARD = 0x40,		/**< 主牌 只在逗地主出现*/
		UG_ERROR_HUA = 0xF0	/**< 错误的花色用于判断是否小王 */
	};

	public enum OPERATE_MASK			/**< 各种掩码 */
	{
		UG_HUA_MASK = 0xf0,	/**< 花色 */
		UG_VALUE_MASK = 0x0f,	/**< 牌值 */
	}

	public enum KING_NUM
	{
		KING_COUNT = 2,//补充：两张王牌
	}

	/// <summary>
	/// The values are not consecutive, so they should not be used as array indexes.
	/// </summary>
	public enum CARD_TYPE
	{
		UG_ERROR_KIND = 0,		/***</ 错误 */
		UG_ONLY_ONE = 1,		/***</ 单牌 */
		UG_DOUBLE = 2,		/***</ 对牌 */
		UG_STRAIGHT = 4,		/***</ 单顺倍率2*/
		UG_THREE =  7,		/***</ 三条 */
		UG_THREE_ONE = 8,		/***</ 三带一 */
		UG_THREE_DOUBLE = 10,	/***</ 三带二 */
		UG_DOUBLE_SEQUENCE = 12,	/***</ 双顺 */
		UG_THREE_SEQUENCE = 14,	/***</ 三顺 */
		UG_THREE_ONE_SEQUENCE = 16,	/***</ 三顺带单 */
		UG_THREE_DOUBLE_SEQUENCE = 20,	/***</ 三顺带双 */
		UG_FOUR_TWO = 24,	/***</ 四带二张单牌 */
		UG_FOUR_TWO_DOUBLE = 26,	/***</ 四带二对王 */
		UG_BOMB = 39,	/***</ 炸弹倍率8*/
		UG_KING_BOMB = 41,		/***</ 王炸 倍率8*/
	};

	public enum BACK_CARD_TYPE
	{
		UG_BKCARD_NONE = 0,	//无
		/// <summary>
		/// The Description string names a UI resource; renaming it breaks the lookup unless the
		/// asset is renamed too.
		/// </summary>
		[System.ComponentModel.Description("UI_HuoJian")]
		UG_BKCARD_2K = 1,  //火箭
		[System.ComponentModel.Description("UI_Dawang_huo_XW")]
		UG_BKCARD_KING = 2,	//大王
		[System.ComponentModel.Description("UI_DuiZi")]
		UG_BKCARD_DOUBLE = 3,  //对子
		[System.ComponentModel.Description("UI_SanZhangXT")]
		UG_BKCARD_THREE = 4,	//三砖
		[System.ComponentModel.Description("UI_TongHua")]
		UG_BKCARD_FLUSH = 5,	//同花
		[System.ComponentModel.Description("UI_ShunZi")]
		UG_BKCARD_STRAIGHT = 6, //顺子
		[System.ComponentModel.Description("UI_TongHuaShun")]
		UG_BKCARD_STRAIGHT_FLUSH = 7,  //同花顺
	}

	/// <summary>
	/// Values 1-19 are unused; bStation in the snapshots holds one of these values.
	/// </summary>
	public enum GAME_STATE
	{
		GS_WAIT_AGREE		=0,			//始化
		GS_CALL_SCORE		=20,		//叫分
		GS_PLAY_GAME		=21,		//正式玩牌
		GS_CHANGE_CARD		=22,		//换牌
		GS_GAME_WAIT_INTO_BONUS	=23,	//等待进入
		GS_GAME_BONUS		=24,		//保底状态
		GS_GAME_WAIT_INTO_GAMBEL = 25,	//竞猜等待状态
		GS_GAME_GAMBLE	= 26,			//竞猜状态
	}

	/// <summary>
	/// Main types and sub-choices share this one number space, so values 1-9 must stay unique.
	/// </summary>
	public enum GAMBLE_TYPE
	{
		GAMBLE_STATE_NORMAL			= 1,			//正常状态
		GAMBLE_STATE_BET_ALL		= 2,			//梭哈状态
		GAMBLE_TYPE_DOUBLE			= 3,			//倍押
		GAMBLE_TYPE_SINGLE			= 4,			//单押
		GAMBLE_TYPE_HALF			= 5,			//半押
		GAMBLE_STATE_NEW_ROUND		= 6,			//重新开始
		GAMBLE_TYPE_BIG				= 7,			//竞猜上
		GAMBLE_TYPE_SMALL			= 8,			//竞猜下
		GAMBLE_TYPE_FINISH			= 9,			//结束竞猜
	}

	public enum BONUS_OPERATE_TYPE
	{
		BONUS_OPERATE_GET_BONUS		= 1,		//获取保底
		BONUS_OPERATE_FINISH		= 2,		//竞猜结束
		BONUS_INTO_GAMBLE_DOUBLE	= 3,		//翻倍
		BONUS_INTO_GAMBLE_SINGLE	= 4,		//单押
		BONUS_INTO_GAMBLE_HALF		= 5,		//半押
		BONUS_INTO_GAMBLE_FINISH	= 6,		//竞猜结束，结束最后状态
	}

}
