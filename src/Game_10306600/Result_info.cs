/*
 * Round result for three players: fee, sex, nickname and result for each, plus the dealer
 * identity, base value, and the bChunTian and bFanChun flags.
 */
namespace Game_10306600
{
	public struct Result_info
	{
		[MyType(3)]
		public int[] TaiFei ;
		[MyType(3)]
		public byte[] cbSex;
		[MyType(3)]
		public string[] strNickName ;
        [MyType(3)]
        public int[] iResult;
		[MyType(3)]
		public int iNtIdentity;
		public int iBase;
		public bool bChunTian;
		public bool bFanChun;

	    /// <summary>
	    /// Allocates cbSex, strNickName and iResult with three entries each; the nickname strings
	    /// themselves start out null.
	    /// </summary>
	    public Result_info(int a) : this()
		{
			cbSex = new byte[3 ];
            strNickName = new string[3];
			iResult = new int[3 ];
		}
	};
}
