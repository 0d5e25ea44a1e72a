/*
 * Implements the DES block cipher and a Triple-DES variant built on 32-bit halves, and uses them
 * to encrypt and decrypt byte buffers in 8-byte blocks. A key schedule expands an 8-byte key into
 * 32 subkey words. Each block goes through big-endian loading, the initial permutation, sixteen
 * table-driven rounds per DES stage and the final permutation. Triple-DES contexts chain three
 * 32-word schedules into one 96-word array, so one pass of 48 rounds covers all three stages.
 * Helpers also make a random 8-character key and assemble an 8-byte key from a fixed buffer and
 * random bytes.
 */
namespace Game_10306600
{
	/// <summary>
	/// Every member is static, so an instance holds no state and the shared tables are used by all
	/// calls.
	/// </summary>
	public class Des3
	{
		public Des3()
		{
		}

		/// <summary>
		/// SB1 to SB8 each hold 64 entries indexed by a 6-bit value. Each entry already has its
		/// output bits placed in their final positions within the 32-bit word, so a round only XORs
		/// entries together.
		/// </summary>
		public static uint[] SB1 = new uint[]{
            /* SBOX1 */
            0x01010400, 0x00000000, 0x00010000, 0x01010404,
            0x01010004, 0x00010404, 0x00000004, 0x00010000,
            0x00000400, 0x01010400, 0x01010404, 0x00000400,
            0x01000404, 0x01010004, 0x01000000, 0x00000004,
            0x00000404, 0x01000400, 0x01000400, 0x00010400,
            0x00010400, 0x01010000, 0x01010000, 0x01000404,
            0x00010004, 0x01000004, 0x01000004, 0x00010004,
            0x00000000, 0x00000404, 0x00010404, 0x01000000,
            0x00010000, 0x01010404, 0x00000004, 0x01010000,
            0x01010400, 0x01000000, 0x01000000, 0x00000400,
            0x01010004, 0x00010000, 0x00010400, 0x01000004,
            0x00000400, 0x00000004, 0x01000404, 0x00010404,
            0x01010404, 0x00010004, 0x01010000, 0x01000404,
            0x01000004, 0x00000404, 0x00010404, 0x01010400,
            0x00000404, 0x01000400, 0x01000400, 0x00000000,
            0x00010004, 0x00010400, 0x00000000, 0x01010004
        };
		public static uint[] SB2 = new uint[]{
            /* SBOX2 */
            0x80108020, 0x80008000, 0x00008000, 0x00108020,
            0x00100000, 0x00000020, 0x80100020, 0x80008020,
            0x80000020, 0x80108020, 0x80108000, 0x80000000,
            0x80008000, 0x00100000, 0x00000020, 0x80100020,
            0x00108000, 0x00100020, 0x80008020, 0x00000000,
            0x80000000, 0x00008000, 0x00108020, 0x80100000,
            0x00100020, 0x80000020, 0x00000000, 0x00108000,
            0x00008020, 0x80108000, 0x80100000, 0x00008020,
            0x00000000, 0x00108020, 0x80100020, 0x00100000,
            0x80008020, 0x80100000, 0x80108000, 0x00008000,
            0x80100000, 0x80008000, 0x00000020, 0x80108020,
            0x00108020, 0x00000020, 0x00008000, 0x80000000,
            0x00008020, 0x80108000, 0x00100000, 0x80000020,
            0x00100020, 0x80008020, 0x80000020, 0x00100020,
            0x00108000, 0x00000000, 0x80008000, 0x00008020,
            0x80000000, 0x80100020, 0x80108020, 0x00108000
        };

		public static uint[] SB3 = new uint[]{
            /* SBOX3 */
            0x00000208, 0x08020200, 0x00000000, 0x08020008,
            0x08000200, 0x00000000, 0x00020208, 0x08000200,
            0x00020008, 0x08000008, 0x08000008, 0x00020000,
            0x08020208, 0x00020008, 0x08020000, 0x00000208,
            0x08000000, 0x00000008, 0x08020200, 0x00000200,
            0x00020200, 0x08020000, 0x08020008, 0x00020208,
            0x08000208, 0x00020200, 0x00020000, 0x08000208,
            0x00000008, 0x08020208, 0x00000200, 0x08000000,
            0x08020200, 0x08000000, 0x00020008, 0x00000208,
            0x00020000, 0x08020200, 0x08000200, 0x00000000,
            0x00000200, 0x00020008, 0x08020208, 0x08000200,
            0x08000008, 0x00000200, 0x00000000, 0x08020008,
            0x08000208, 0x00020000, 0x08000000, 0x08020208,
            0x00000008, 0x00020208, 0x00020200, 0x08000008,
            0x08020000, 0x08000208, 0x00000208, 0x08020000,
            0x00020208, 0x00000008, 0x08020008, 0x00020200
        };

		public static uint[] SB4 = new uint[]{
            /* SBOX4 */
            0x00802001, 0x00002081, 0x00002081, 0x00000080,
            0x00802080, 0x00800081, 0x00800001, 0x00002001,
            0x00000000, 0x00802000, 0x00802000, 0x00802081,
            0x00000081, 0x00000000, 0x00800080, 0x00800001,
            0x00000001, 0x00002000, 0x00800000, 0x00802001,
            0x00000080, 0x00800000, 0x00002001, 0x00002080,
            0x00800081, 0x00000001, 0x00002080, 0x00800080,
            0x00002000, 0x00802080, 0x00802081, 0x00000081,
            0x00800080, 0x00800001, 0x00802000, 0x00802081,
            0x00000081, 0x00000000, 0x00000000, 0x00802000,
            0x00002080, 0x00800080, 0x00800081, 0x00000001,
            0x00802001, 0x00002081, 0x00002081, 0x00000080,
            0x00802081, 0x00000081, 0x00000001, 0x00002000,
            0x00800001, 0x00002001, 0x00802080, 0x00800081,
            0x00002001, 0x00002080, 0x00800000, 0x00802001,
            0x00000080, 0x00800000, 0x00002000, 0x00802080
        };

		public static uint[] SB5 = new uint[]{
            /* SBOX5 */
            0x00000100, 0x02080100, 0x02080000, 0x42000100,
            0x00080000, 0x00000100, 0x40000000, 0x02080000,
            0x40080100, 0x00080000, 0x02000100, 0x40080100,
            0x42000100, 0x42080000, 0x00080100, 0x40000000,
            0x02000000, 0x40080000, 0x40080000, 0x00000000,
            0x40000100, 0x42080100, 0x42080100, 0x02000100,
            0x42080000, 0x40000100, 0x00000000, 0x42000000,
            0x02080100, 0x02000000, 0x42000000, 0x00080100,
            0x00080000, 0x42000100, 0x00000100, 0x02000000,
            0x40000000, 0x02080000, 0x42000100, 0x40080100,
            0x02000100, 0x40000000, 0x42080000, 0x02080100,
            0x40080100, 0x00000100, 0x02000000, 0x42080000,
            0x42080100, 0x00080100, 0x42000000, 0x42080100,
            0x02080000, 0x00000000, 0x40080000, 0x42000000,
            0x00080100, 0x02000100, 0x40000100, 0x00080000,
            0x00000000, 0x40080000, 0x02080100, 0x40000100
        };

		public static uint[] SB6 = new uint[]{
            /* SBOX6 */
            0x20000010, 0x20400000, 0x00004000, 0x20404010,
            0x20400000, 0x00000010, 0x20404010, 0x00400000,
            0x20004000, 0x00404010, 0x00400000, 0x20000010,
            0x00400010, 0x20004000, 0x20000000, 0x00004010,
            0x00000000, 0x00400010, 0x20004010, 0x00004000,
            0x00404000, 0x20004010, 0x00000010, 0x20400010,
            0x20400010, 0x00000000, 0x00404010, 0x20404000,
            0x00004010, 0x00404000, 0x20404000, 0x20000000,
            0x20004000, 0x00000010, 0x20400010, 0x00404000,
            0x20404010, 0x00400000, 0x00004010, 0x20000010,
            0x00400000, 0x20004000, 0x20000000, 0x00004010,
            0x20000010, 0x20404010, 0x00404000, 0x20400000,
            0x00404010, 0x20404000, 0x00000000, 0x20400010,
            0x00000010, 0x00004000, 0x20400000, 0x00404010,
            0x00004000, 0x00400010, 0x20004010, 0x00000000,
            0x20404000, 0x20000000, 0x00400010, 0x20004010
        };

		public static uint[] SB7 = new uint[]{
            /* SBOX7 */
            0x00200000, 0x04200002, 0x04000802, 0x00000000,
            0x00000800, 0x04000802, 0x00200802, 0x04200800,
            0x04200802, 0x00200000, 0x00000000, 0x04000002,
            0x00000002, 0x04000000, 0x04200002, 0x00000802,
            0x04000800, 0x00200802, 0x00200002, 0x04000800,
            0x04000002, 0x04200000, 0x04200800, 0x00200002,
            0x04200000, 0x00000800, 0x00000802, 0x04200802,
            0x00200800, 0x00000002, 0x04000000, 0x00200800,
            0x04000000, 0x00200800, 0x00200000, 0x04000802,
            0x04000802, 0x04200002, 0x04200002, 0x00000002,
            0x00200002, 0x04000000, 0x04000800, 0x00200000,
            0x04200800, 0x00000802, 0x00200802, 0x04200800,
            0x00000802, 0x04000002, 0x04200802, 0x04200000,
            0x00200800, 0x00000000, 0x00000002, 0x04200802,
            0x00000000, 0x00200802, 0x04200000, 0x00000800,
            0x04000002, 0x04000800, 0x00000800, 0x00200002
        };

		public static uint[] SB8 = new uint[]{
            /* SBOX8 */
            0x10001040, 0x00001000, 0x00040000, 0x10041040,
            0x10000000, 0x10001040, 0x00000040, 0x10000000,
            0x00040040, 0x10040000, 0x10041040, 0x00041000,
            0x10041000, 0x00041040, 0x00001000, 0x00000040,
            0x10040000, 0x10000040, 0x10001000, 0x00001040,
            0x00041000, 0x00040040, 0x10040040, 0x10041000,
            0x00001040, 0x00000000, 0x00000000, 0x10040040,
            0x10000040, 0x10001000, 0x00041040, 0x00040000,
            0x00041040, 0x00040000, 0x10041000, 0x00001000,
            0x00000040, 0x10040040, 0x00001000, 0x00041040,
            0x10001000, 0x00000040, 0x10000040, 0x10040000,
            0x10040040, 0x10000000, 0x00040000, 0x10001040,
            0x00000000, 0x10041040, 0x00040040, 0x10000040,
            0x10040000, 0x10001000, 0x10001040, 0x00000000,
            0x10041040, 0x00041000, 0x00041000, 0x00001040,
            0x00001040, 0x00040040, 0x10000000, 0x10041000
        };

		/* Tables used for key schedule */
		public static uint[] LHs = new uint[]{
            0x00000000, 0x00000001, 0x00000100, 0x00000101,
            0x00010000, 0x00010001, 0x00010100, 0x00010101,
            0x01000000, 0x01000001, 0x01000100, 0x01000101,
            0x01010000, 0x01010001, 0x01010100, 0x01010101
        };

		/// <summary>
		/// LHs and RHs map a 4-bit nibble to bits spread one per byte, LHs low byte first (2 gives
		/// 0x100) and RHs high byte first (2 gives 0x00010000). The key schedule shifts these
		/// results by 0 to 7 bits to gather key bit columns.
		/// </summary>
		public static uint[] RHs = new uint[]{
            0x00000000, 0x01000000, 0x00010000, 0x01010000,
            0x00000100, 0x01000100, 0x00010100, 0x01010100,
            0x00000001, 0x01000001, 0x00010001, 0x01010001,
            0x00000101, 0x01000101, 0x00010101, 0x01010101,
        };


		/* Macros used for des context */
		public static void GET_UINT32(ref uint n, byte[] b, uint i)
		{
			// Reads four bytes as a big-endian word, e.g. bytes 01 02 03 04 at i give 0x01020304;
			// b must hold i+4 bytes.
			n = (uint)((b[(i)] << 24)
						| ((b[(i) + 1]) << 16)
						| ((b[(i) + 2]) << 8)
						| (b[(i) + 3]));
		}

		public static void PUT_UINT32(uint n, ref byte[] b, uint i)
		{
			// Writes n back in the same big-endian order GET_UINT32 reads, so a round trip returns
			// the original bytes.
			b[(i)] = (byte)(n >> 24);
			b[(i) + 1] = (byte)(n >> 16);
			b[(i) + 2] = (byte)(n >> 8);
			b[(i) + 3] = (byte)(n);
		}


		/* Macros used for intermediate permutation in crypt process */
		public static void DES_IP(ref uint X, ref uint Y, ref uint T)
		{
			// Each step is a masked swap: T collects the bits that differ between two shifted
			// positions, and XORing T back into both words exchanges them. The bits ORed in from
			// the other word fall outside the mask and do not change T.
			T = (((X >> 4) | ((uint)(Y << 28) & 0xFFFFFFFF)) ^ Y) & 0x0f0f0f0f;
			Y = Y ^ T;
			X = X ^ (T << 4);
			T = ((X >> 16) ^ Y) & 0x0000ffff;
			Y = Y ^ T;
			X = X ^ (T << 16);
			T = (((Y >> 2) | ((uint)(X << 30) & 0xFFFFFFFF)) ^ X) & 0x33333333;
			X = X ^ T;
			Y = Y ^ (T << 2);
			T = ((Y >> 8) ^ X) & 0x00ff00ff;
			X = X ^ T;
			Y = Y ^ ((uint)(T << 8) & 0xFFFFFFFF);
			// The closing one-bit left rotations of both words line up the bits so DES_ROUND can
			// take S-box indexes from the low 6 bits of each byte; DES_FP starts by rotating right
			// to undo this.
			Y = (uint)(((Y << 1) | (Y >> 31)) & 0xffffffff);
			T = (X ^ Y) & 0xaaaaaaaa;
			Y = Y ^ T;
			X = X ^ T;
			X = (uint)(((X << 1) | (X >> 31)) & 0xffffffff);
		}


		/* Macros used for  final permutation in crypt process*/
		public static void DES_FP(ref uint X, ref uint Y, ref uint T)
		{
			// Runs the DES_IP steps in reverse order with the opposite shifts, so DES_FP undoes
			// DES_IP on the same pair of words.
			X = (uint)((X << 31) | (X >> (1))) & 0xffffffff;
			T = (X ^ Y) & 0xaaaaaaaa;
			X = X ^ T;
			Y = Y ^ T;

			Y = (uint)((Y << 31) | (Y >> (1))) & 0xffffffff;
			T = (((Y >> 8) | ((uint)(X << 24) & 0xFFFFFFFF)) ^ X) & 0x00ff00ff;
			X = X ^ T;
			Y = Y ^ ((uint)(T << 8) & 0xFFFFFFFF);
			T = (((Y >> 2) | ((uint)(X << 30) & 0xFFFFFFFF)) ^ X) & 0x33333333;
			X = X ^ T;
			Y = (uint)(Y ^ ((T << 2)) & 0xFFFFFFFF);
			T = T = (((X >> 16) | ((uint)(Y << 16) & 0xFFFFFFFF)) ^ Y) & 0x0000ffff;
			Y = Y ^ T;
			X = (uint)(X ^ (T << 16) & 0xFFFFFFFF);
			T = (((X >> 4) | ((uint)(Y << 28) & 0xFFFFFFFF)) ^ Y) & 0x0f0f0f0f;
			Y = Y ^ T;
			X = X ^ (T << 4);
		}

		/// <summary>
		/// Copies length bytes from sou[start2..] to des[start1..]. If either range would run past
		/// its array, nothing is copied and no error is raised, so callers get a silently skipped
		/// copy on short buffers.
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

			return;
		}

		/// <summary>
		/// Same bounds rule as MemCpy, for uint arrays.
		/// </summary>
		public static void UintCpy(uint[] des, uint[] sou, int start1, int start2, int length)
		{
			if (des.Length - start1 < length || sou.Length - start2 < length)
			{
				return;
			}

			for (int i = 0; i < length; i++)
			{
				des[start1 + i] = sou[start2 + i];
			}

			return;
		}


		/*
         * DES round, adding the sub-processes to function.
         */
		private static void DES_ROUND(ref uint X, ref uint Y, ref uint T, ref uint[] SK, ref int index)
		{
			// Uses two consecutive subkey words per round and advances index by two. The first
			// word is XORed with X and indexes the even-numbered boxes; the second is XORed with X
			// rotated right by 4 and indexes the odd ones. Only Y changes, so callers alternate
			// the argument order to swap the halves' roles.
			T = SK[index] ^ X;
			++index;
			Y ^= SB8[(T) & 0x3F] ^
				SB6[(T >> 8) & 0x3F] ^
				SB4[(T >> 16) & 0x3F] ^
				SB2[(T >> 24) & 0x3F];

			T = SK[index] ^ ((X << 28) | (X >> 4));
			++index;
			Y ^= SB7[(T) & 0x3F] ^
				SB5[(T >> 8) & 0x3F] ^
				SB3[(T >> 16) & 0x3F] ^
				SB1[(T >> 24) & 0x3F];
		}



		/*
         * DES key schedule
         */
		public static int des_main_ks(ref uint[] SK, byte[] key)
		{
			uint X = 0, Y = 0, T = 0;

			// The key is read as two big-endian words; key needs at least 8 bytes.
			GET_UINT32(ref X, key, 0);
			GET_UINT32(ref Y, key, 4);

			/*
			 * Permuted Choice 1
			 */

			T = (uint)((((Y >> 4) | ((uint)(X << 28) & 0xFFFFFFFF)) ^ X) & 0x0F0F0F0F);
			X = X ^ T;
			Y = Y ^ ((uint)(T << 4));

			// Together with the swap above, these steps and the table lookups below carry out
			// Permuted Choice 1, leaving two 28-bit halves in X and Y.
			T = ((Y) ^ X) & 0x10101010;
			X = X ^ T;
			Y = Y ^ T;

			X = (LHs[(X) & 0xF] << 3) | ((LHs[(X >> 8) & 0xF] << 2))
					| (LHs[(X >> 16) & 0xF] << 1) | (LHs[(X >> 24) & 0xF])
					| (LHs[(X >> 5) & 0xF] << 7) | (LHs[(X >> 13) & 0xF] << 6)
					| (LHs[(X >> 21) & 0xF] << 5) | (LHs[(X >> 29) & 0xF] << 4);

			Y = (RHs[(Y >> 1) & 0xF] << 3) | (RHs[(Y >> 9) & 0xF] << 2)
					| (RHs[(Y >> 17) & 0xF] << 1) | (RHs[(Y >> 25) & 0xF])
					| (RHs[(Y >> 4) & 0xF] << 7) | (RHs[(Y >> 12) & 0xF] << 6)
					| (RHs[(Y >> 20) & 0xF] << 5) | (RHs[(Y >> 28) & 0xF] << 4);

			// The top four bits are cleared so each half is exactly 28 bits wide before rotation.
			X &= 0x0FFFFFFF;
			Y &= 0x0FFFFFFF;

			int index = 0;
			// Each of the 16 rounds writes two words, so SK must hold at least 32 entries.
			for (int i = 0; i < 16; i++)
			{

				// Rounds 0, 1, 8 and 15 rotate by one bit and the other twelve by two, giving 4 +
				// 24 = 28 bits in total, a full turn of each half.
				if (i < 2 || i == 8 || i == 15)
				{
					/*
					 * Rotate the 28-bit halves X and Y left by one bit
					 */
					X = (uint)(((X << 1) | (X >> 27)) & 0x0FFFFFFF);
					Y = (uint)(((Y << 1) | (Y >> 27)) & 0x0FFFFFFF);
				}
				else
				{
					/*
					 * Rotate the 28-bit halves X and Y left by two bits
					 */
					X = (uint)(((X << 2) | (X >> 26)) & 0x0FFFFFFF);
					Y = (uint)(((Y << 2) | (Y >> 26)) & 0x0FFFFFFF);
				}

				// These two masked-shift expressions pick the round's 48 key bits from X and Y and
				// pack them into two words, in the layout DES_ROUND indexes with its 6-bit fields.
				SK[index] = (uint)(((X << 4) & 0x24000000) | ((X << 28) & 0x10000000)
						  | ((X << 14) & 0x08000000) | ((X << 18) & 0x02080000)
						  | ((X << 6) & 0x01000000) | ((X << 9) & 0x00200000)
						  | ((X >> 1) & 0x00100000) | ((X << 10) & 0x00040000)
						  | ((X << 2) & 0x00020000) | ((X >> 10) & 0x00010000)
						  | ((Y >> 13) & 0x00002000) | ((Y >> 4) & 0x00001000)
						  | ((Y << 6) & 0x00000800) | ((Y >> 1) & 0x00000400)
						  | ((Y >> 14) & 0x00000200) | ((Y) & 0x00000100)
						  | ((Y >> 5) & 0x00000020) | ((Y >> 10) & 0x00000010)
						  | ((Y >> 3) & 0x00000008) | ((Y >> 18) & 0x00000004)
						  | ((Y >> 26) & 0x00000002) | ((Y >> 24) & 0x00000001));
				++index;


				SK[index] = (uint)(((X << 15) & 0x20000000) | ((X << 17) & 0x10000000)
						  | ((X << 10) & 0x08000000) | ((X << 22) & 0x04000000)
						  | ((X >> 2) & 0x02000000) | ((X << 1) & 0x01000000)
						  | ((X << 16) & 0x00200000) | ((X << 11) & 0x00100000)
						  | ((X << 3) & 0x00080000) | ((X >> 6) & 0x00040000)
						  | ((X << 15) & 0x00020000) | ((X >> 4) & 0x00010000)
						  | ((Y >> 2) & 0x00002000) | ((Y << 8) & 0x00001000)
						  | ((Y >> 14) & 0x00000808) | ((Y >> 9) & 0x00000400)
						  | ((Y) & 0x00000200) | ((Y << 7) & 0x00000100)
						  | ((Y >> 7) & 0x00000020) | ((Y >> 3) & 0x00000011)
						  | ((Y << 2) & 0x00000004) | ((Y >> 21) & 0x00000002));
				++index;
			}

			// Always returns 0; no failure is reported.
			return 0;
		}



		/*
         * DES 64-bit set key (56-bit key, 8-bit parity), for single DES
         */
		private static int des_set_key(ref des_context ctx, byte[] key)
		{
			/* Setup encryption and decryption subkeys. */
			des_main_ks(ref ctx.esk, key);
			// Decryption uses the same subkeys in reverse round order, moved as pairs: dsk[0..1]
			// takes esk[30..31], dsk[2..3] takes esk[28..29], and so on down to esk[0..1].
			for (int i = 0; i < 32; i = i + 2)
			{
				ctx.dsk[0 + i] = ctx.esk[30 - i];
				ctx.dsk[0 + i + 1] = ctx.esk[30 - i + 1];
			}
			return 0;
		}


		/*
         * DES 64-bit block en/decryption, non-CBC
         */
		public static void des_crypt(ref uint[] SK, byte[] input, ref byte[] output)
		{
			// input must hold at least 8 bytes and output at least 8; output is written in place.
			uint X = 0, Y = 0, T = 0;

			GET_UINT32(ref X, input, 0);
			GET_UINT32(ref Y, input, 4);

			DES_IP(ref X, ref Y, ref T);

			int index = 0;
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			// The halves are passed to DES_FP swapped, which leaves out the exchange after the
			// last round, and they are stored in that order.
			DES_FP(ref Y, ref X, ref T);

			PUT_UINT32(Y, ref output, 0);
			PUT_UINT32(X, ref output, 4);
		}


		/*
         * DES 64-bit block encryption
         */

		public static void des_encrypt(ref des_context ctx, byte[] input, ref byte[] output)
		{
			des_crypt(ref ctx.esk, input, ref output);
		}


		/*
         * DES 64-bit block decryption
         */
		public static void des_decrypt(ref des_context ctx, byte[] input, ref byte[] output)
		{
			des_crypt(ref ctx.dsk, input, ref output);
		}



		/*
         * Triple-DES 128-bit set key (112-bit key, 16-bit parity)
         */
		public static int des3_set_2keys(ref des3_context ctx, byte[] key1, byte[] key2)
		{
			// esk[0..31] gets the schedule of key1 and dsk[32..63] that of key2; the copy from dsk
			// into temSK is overwritten by des_main_ks before use. The context arrays must hold at
			// least 96 entries.
			des_main_ks(ref ctx.esk, key1);
			int i;

			uint[] temSK = new uint[32];
			UintCpy(temSK, ctx.dsk, 0, 32, 32);
			des_main_ks(ref temSK, key2);
			UintCpy(ctx.dsk, temSK, 32, 0, 32);


			// For each pair: dsk[0..31] becomes key1 reversed, esk[32..63] becomes key2 reversed,
			// and esk[64..95] and dsk[64..95] repeat their own first 32 words. Encryption thus
			// runs key1 forward, key2 reversed, then key1 forward again, and decryption the
			// mirror.
			for (i = 0; i < 32; i = i + 2)
			{
				ctx.dsk[0 + i] = ctx.esk[30 - i];
				ctx.dsk[0 + i + 1] = ctx.esk[30 - i + 1];

				ctx.esk[0 + i + 32] = ctx.dsk[62 - i];
				ctx.esk[0 + i + 32 + 1] = ctx.dsk[62 - i + 1];

				// esk[0..31] is never written in this loop and dsk[i] is set just above, so both
				// copies read final values.
				ctx.esk[0 + i + 64] = ctx.esk[0 + i];
				ctx.esk[0 + i + 65] = ctx.esk[0 + 1 + i];

				ctx.dsk[0 + i + 64] = ctx.dsk[0 + i];
				ctx.dsk[0 + i + 65] = ctx.dsk[0 + 1 + i];
			}
			return 0;
		}

		/*
		 * Triple-DES 192-bit set key (168-bit key, 24-bit parity)
		 */
		public static int des3_set_3keys(ref des3_context ctx, byte[] key1, byte[] key2, byte[] key3)
		{
			// Fills esk[0..31] with key1, dsk[32..63] with key2 and esk[64..95] with key3 before
			// the loop rearranges them.
			des_main_ks(ref ctx.esk, key1);
			int i;

			uint[] temSK = new uint[32];
			UintCpy(temSK, ctx.dsk, 0, 32, 32);
			des_main_ks(ref temSK, key2);
			UintCpy(ctx.dsk, temSK, 32, 0, 32);

			UintCpy(temSK, ctx.esk, 0, 64, 32);
			des_main_ks(ref temSK, key3);
			UintCpy(ctx.esk, temSK, 64, 0, 32);

			// dsk[0..31] takes key3 reversed, esk[32..63] key2 reversed and dsk[64..95] key1
			// reversed. Each source range is outside the ranges written here, so write order does
			// not matter.
			for (i = 0; i < 32; i = i + 2)
			{
				ctx.dsk[0 + i] = ctx.esk[94 - i];
				ctx.dsk[0 + i + 1] = ctx.esk[95 - i];

				ctx.esk[0 + i + 32] = ctx.dsk[62 - i];
				ctx.esk[0 + i + 32 + 1] = ctx.dsk[62 - i + 1];

				ctx.dsk[0 + i + 64] = ctx.esk[30 - i];
				ctx.dsk[0 + i + 64 + 1] = ctx.esk[30 - i + 1];
			}
			return 0;
		}

		/*
		 * Triple-DES 64-bit block en/decryption, non-CBC mode
		 */
		public static void des3_crypt(uint[] SK, byte[] input, ref byte[] output)
		{
			uint X = 0, Y = 0, T = 0;

			GET_UINT32(ref X, input, 0);
			GET_UINT32(ref Y, input, 4);

			// The 48 rounds consume all 96 subkey words in three stages of 16 rounds.
			DES_IP(ref X, ref Y, ref T);
			int index = 0;
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);

			// The middle stage starts with X as the target because the halves left by the first
			// stage are fed straight on without the exchange, final permutation and initial
			// permutation a separate DES call would apply. Those steps cancel, so IP and FP run
			// only once at the ends.
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);

			// The third stage returns to the Y-first order, as the halves are again swapped at the
			// stage boundary.
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);
			DES_ROUND(ref Y, ref X, ref T, ref SK, ref index);
			DES_ROUND(ref X, ref Y, ref T, ref SK, ref index);



			DES_FP(ref Y, ref X, ref T);

			PUT_UINT32(Y, ref output, 0);
			PUT_UINT32(X, ref output, 4);
		}

		/*
        * Triple-DES 64-bit block encryption
        */
		public static void des3_encrypt(ref des3_context ctx, byte[] input, ref byte[] output)
		{
			des3_crypt(ctx.esk, input, ref output);
		}

		/*
		 * Triple-DES 64-bit block decryption
		 */
		public static void des3_decrypt(ref des3_context ctx, byte[] input, byte[] output)
		{
			des3_crypt(ctx.dsk, input, ref output);
		}

		/// <summary>
		/// Despite the name, this uses single DES with the first 8 bytes of key, applied to each
		/// 8-byte block on its own. Ciphertext is written to pOutputBuffer starting at offset 16,
		/// so the buffer needs 16 + nOutputLen bytes or blocks are silently dropped by MemCpy.
		/// </summary>
		public static void des3_DataEncrypt(byte[] pInputBuffer, int nInputLen, byte[] key, ref byte[] pOutputBuffer, ref int nOutputLen)
		{
			byte[] key1 = new byte[8];            // 8字节的密钥 k1
			MemCpy(key1, key, 0, 0, 8);
			des_context context1 = new des_context(0);
			des_set_key(ref context1, key1);

			int PageCount = nInputLen / 8;
			for (int i = 0; i < PageCount; i++)
			{
				byte[] DesTmp = new byte[8];
				MemCpy(DesTmp, pInputBuffer, 0, i * 8, 8);
				byte[] DesOut = new byte[8];
				des_encrypt(ref context1, DesTmp, ref DesOut);
				// Block i lands at 16 + 8i; the first 16 bytes of the output buffer are not
				// touched here.
				MemCpy(pOutputBuffer, DesOut, 16 + i * 8, 0, 8);
			}

			int reSidue = nInputLen % 8;
			if (reSidue > 0)
			{
				// The partial last block is padded with the zero bytes of the newly allocated
				// DesTmp. For example, 20 input bytes give two full blocks and a third of 4 data
				// bytes plus 4 zeros at offsets 32..39.
				byte[] DesTmp = new byte[8];
				MemCpy(DesTmp, pInputBuffer, 0, PageCount * 8, reSidue);
				byte[] DesOut = new byte[8];
				des_encrypt(ref context1, DesTmp, ref DesOut);
				MemCpy(pOutputBuffer, DesOut, 16 + PageCount * 8, 0, 8);
				PageCount += 1;
			}
			// Reports only ciphertext bytes, rounded up to a multiple of 8 (24 for 20 input
			// bytes), not counting the 16-byte offset.
			nOutputLen = PageCount * 8;
		}

		/// <summary>
		/// Reverses des3_DataEncrypt: reads nInputLen / 8 blocks starting at offset 16 of the input
		/// and writes plaintext from offset 0. Trailing bytes beyond a whole block are ignored, and
		/// zero padding is not removed.
		/// </summary>
		public static void des3_DataDecrypt(byte[] pInputBuffer, int nInputLen, byte[] key, ref byte[] pOutputBuffer)
		{
			byte[] key1 = new byte[8];            // 8字节的密钥 k1
			MemCpy(key1, key, 0, 0, 8);
			des_context context1 = new des_context(0);
			des_set_key(ref context1, key1);

			int PageCount = nInputLen / 8;
			for (int i = 0; i < PageCount; i++)
			{
				byte[] DesTmp = new byte[8];
				MemCpy(DesTmp, pInputBuffer, 0, 16 + i * 8, 8);
				byte[] DesOut = new byte[8];
				des_decrypt(ref context1, DesTmp, ref DesOut);
				MemCpy(pOutputBuffer, DesOut, i * 8, 0, 8);
			}
		}

		/// <summary>
		/// Builds an 8-character key from an 80-character alphabet using a cryptographic random
		/// number generator.
		/// </summary>
		public static void RandDesKey(ref byte[] szkey)
		{
			string chars1 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz~!@#$%^&*()_+;:'.,";

			System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();
			char[] pwdChars = new char[8];
			byte[] rnd = new byte[1];
			// 256 % 80 is 16, so limit is 240, three full copies of the alphabet. Bytes of 240 or
			// more are drawn again so each character is equally likely.
			int limit = 256 - 256 % chars1.Length;
			for (int i = 0; i < pwdChars.Length; i++)
			{
				do
				{
					rng.GetBytes(rnd);
				} while (rnd[0] >= limit);
				pwdChars[i] = chars1[rnd[0] % chars1.Length];
			}
			string pwd = new string(pwdChars);

			// All characters are ASCII, so under UTF-8 or an ASCII-compatible code page this gives
			// 8 bytes.
			szkey = System.Text.Encoding.Default.GetBytes(pwd);
		}

		/// <summary>
		/// Fills szOutkey[0..7]: bytes 0-1 and 6-7 come from the padded fixed buffer and bytes 2-5
		/// from szRandKey. szOutkey must hold 8 bytes and szRandKey 4, or MemCpy skips that part.
		/// </summary>
		public static void GetDesKey(byte[] pFixPwBuffer, int nFixPwLen, byte[] szRandKey, byte[] szOutkey)
		{
			string sTest1 = CommonManager.ByteArrayToString(pFixPwBuffer);

			string sDefKey = "DEFAULT_KEY_PLACEHOLDER_0123456789";
			byte[] szDefKey = System.Text.Encoding.Default.GetBytes(sDefKey);

			// If nFixPwLen exceeds 260 or pFixPwBuffer's length, the copy is skipped entirely.
			byte[] key = new byte[260];
			MemCpy(key, pFixPwBuffer, 0, 0, nFixPwLen);

			// A short fixed buffer is filled up to 26 bytes from the start of the default string.
			// For example, with nFixPwLen 4, key[4..25] takes default bytes 0..21, so output bytes
			// 6-7 come from default bytes 2-3.
			if (nFixPwLen < 26)
			{
				MemCpy(key, szDefKey, nFixPwLen, 0, 26 - nFixPwLen);
			}
			MemCpy(szOutkey, key, 0, 0, 2);
			MemCpy(szOutkey, szRandKey, 2, 0, 4);
			MemCpy(szOutkey, key, 6, 6, 2);
		}

	}
}
