/*
 * Start-of-play message: the seat whose turn it is to play, a show-card flag for each of three
 * seats, and the cards dealt to each of those seats.
 */
namespace Game_10306600
{
	public struct BeginPlayStruct
	{
		public byte   iOutDeskStation ;	                  //轮到谁出牌了
		[MyType(3)]
		public byte[]     bShowCard;			//明牌标志
		[MyType(3)]
		public BYTE_20[]       cbCard;				  //发到的牌-
        /// <summary>
        /// The int argument is ignored. Calling this constructor allocates both three-element
        /// arrays, while default(BeginPlayStruct) leaves them null.
        /// </summary>
        public BeginPlayStruct(int a) : this()
		{
			bShowCard = new byte[3 ];
			cbCard = new BYTE_20[3];
		}
	};
}
