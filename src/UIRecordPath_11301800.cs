/*
 * Builds the road views from a result history kept as a circular buffer of 19 (type, count) slots,
 * where type 3 slots are handled apart from types 1 and 2. Init lays the history out as columns
 * for BigRoad, condenses it into a (type, length) column list, and derives BigEye, SmallRoad and
 * CockRoach from that list by comparing column lengths at offsets 1, 2 and 3. It then adds one
 * hypothetical type 1 result and one type 2 result to copies of the history and shows each derived
 * road's resulting last entry on Sprite_Long and Sprite_Hu.
 */
using UnityEngine;
using Game_11301800;

public class UIRecordPath_11301800 : MonoBehaviour
{
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BGroup;
    public UIBigRoad BigRoad;
    public UIBigEye BigEye;
    public UISmallRoad_11301800 SmallRoad;
    public UICockRoach_11301800 CockRoach;
    public UISprite[] Sprite_Long;
    public UISprite[] Sprite_Hu;
    // Use this for initialization
    
    void Start()
    {
        EventDelegate.Set(UIBtn_Close.onClick, OnClosePress);
        EventDelegate.Set(UIBtn_BGroup.onClick, OnClosePress);
    }


    /// <summary>
    /// nLen is the slot of the newest history entry. InData itself is only read, because the
    /// predictions below work on copies.
    /// </summary>
    public void Init(BYTE_2[] InData, int nLen)
    {
        int DataCount = 0;

        // 30 columns of 20 rows. The fresh byte arrays start zeroed, and
        // UIRecordItem_11301800.Reset(byte[]) hides a zero cell.
        BYTE_20[] data_BigRoad = new BYTE_20[30];
        for (int i = 0; i < data_BigRoad.Length; i++)
        {
            data_BigRoad[i].data = new byte[20];
        }
        DataCount = GetBigWallBillData(InData, nLen, ref data_BigRoad);
        BigRoad.ReSet(data_BigRoad, DataCount);

        int WallBill_Len = 0;
        // 19 entries suffice because each history slot that is not type 3 yields at most one
        // column.
        BYTE_2[] WallBill_Data = new BYTE_2[19];
        for (int i = 0; i < WallBill_Data.Length; i++)
        {
            WallBill_Data[i].data = new byte[2];
        }
        WallBill_Len = GetWallBillData(InData, nLen, ref WallBill_Data);


        int row1 = 0;
        BYTE_2[] WillBill_OutData = new BYTE_2[30];
        for (int i = 0; i < WillBill_OutData.Length; i++)
        {
            WillBill_OutData[i].data = new byte[2];
        }
        // (StartCol, InterCols) of (1,2), (2,3) and (3,4) give BigEye, SmallRoad and CockRoach.
        // row1 comes back as the index of the last run, which each ReSet treats as inclusive.
        GetWallBillData(WallBill_Data, WallBill_Len, 1, 2, ref WillBill_OutData, ref row1);
        BigEye.ReSet(WillBill_OutData, row1);


        row1 = 0;
        for (int i = 0; i < WillBill_OutData.Length; i++)
        {
            // Init is called on each run before reuse because PushWallBillData only starts fresh
            // at slot 0 when its type is 0 and otherwise extends what is there.
            WillBill_OutData[i].Init();
        }
        GetWallBillData(WallBill_Data, WallBill_Len, 2, 3, ref WillBill_OutData, ref row1);
        SmallRoad.ReSet(WillBill_OutData, row1);


        row1 = 0;
        for (int i = 0; i < WillBill_OutData.Length; i++)
        {
            WillBill_OutData[i].Init();
        }
        GetWallBillData(WallBill_Data, WallBill_Len, 3, 4, ref WillBill_OutData, ref row1);
        CockRoach.ReSet(WillBill_OutData, row1);



        int nLongColLen = nLen;
        // PredictionWallBill writes the hypothetical result into its array, so it gets a copy and
        // InData stays as received.
        BYTE_2[] LongCols = new BYTE_2[InData.Length];
        for (int i = 0; i < LongCols.Length; i++)
        {
            LongCols[i].data = new byte[2];
            LongCols[i].data[0] = InData[i].data[0];
            LongCols[i].data[1] = InData[i].data[1];
        }
        int BigEye12 = -1, SmallRoad13 = -1, Cockroach14 = -1;
        PredictionWallBill(LongCols, nLongColLen, 1, ref BigEye12, ref SmallRoad13, ref Cockroach14);
        // A result of 1 picks the red sprite and 2 the blue one; -1 hides the sprite.
        Sprite_Long[1].spriteName = BigEye12 == 1 ? "UI_LD_O_Red" : "UI_LD_O_Blue";
        Sprite_Long[1].gameObject.SetActive(BigEye12 > 0);
        Sprite_Long[2].spriteName = SmallRoad13 == 1 ? "UI_LD_Dian_Red" : "UI_LD_Dian_Blue";
        Sprite_Long[2].gameObject.SetActive(SmallRoad13 > 0);
        Sprite_Long[3].spriteName = Cockroach14 == 1 ? "UI_LD_Line_Red" : "UI_LD_Line_Blue";
        Sprite_Long[3].gameObject.SetActive(Cockroach14 > 0);

        // The copy is refreshed because the first prediction changed it.
        for (int i = 0; i < LongCols.Length; i++)
        {
            LongCols[i].data[0] = InData[i].data[0];
            LongCols[i].data[1] = InData[i].data[1];
        }
        BigEye12 = -1;SmallRoad13 = -1; Cockroach14 = -1; ;
        PredictionWallBill(LongCols, nLongColLen, 2, ref BigEye12, ref SmallRoad13, ref Cockroach14);
        Sprite_Hu[1].spriteName = BigEye12 == 1 ? "UI_LD_O_Red" : "UI_LD_O_Blue";
        Sprite_Hu[1].gameObject.SetActive(BigEye12 > 0);
        Sprite_Hu[2].spriteName = SmallRoad13 == 1 ? "UI_LD_Dian_Red" : "UI_LD_Dian_Blue";
        Sprite_Hu[2].gameObject.SetActive(SmallRoad13 > 0);
        Sprite_Hu[3].spriteName = Cockroach14 == 1 ? "UI_LD_Line_Red" : "UI_LD_Line_Blue";
        Sprite_Hu[3].gameObject.SetActive(Cockroach14 > 0);
    }

    /// <summary>
    /// Lays the history out as columns of up to 20 cells, oldest first, and returns the number of
    /// columns written. A type-3 slot between two runs of the same type keeps them in one column,
    /// continuing at row h. The cell before a type-3 slot gets 2 added, and a leading type-3 slot
    /// adds 2 to the next run's first cell. Example: slots (1,2),(3,1),(1,1) with InLen 2 give
    /// column 0 = 1,3,1 and return 1.
    /// </summary>
    public int GetBigWallBillData(BYTE_2[] InData, int InLen, ref BYTE_20[] OutData)
    {
        // Start at the slot after the newest, which is the oldest once the buffer has wrapped. If
        // that slot is empty, the buffer has not wrapped and the oldest is slot 0.
        int i = (InLen + 1) % 19;
        if (InData[i].data[0] == 0)   
        {
            i = 0;
        }

        if (i == InLen && InData[i].data[0] == 0)
        {
            return 0;
        }

        int k = 0;
        int h = 0;
        int Temp = -1;
        bool onlyDraw = false;
        while(true)
        {
            if (InData[i].data[0] != 3)   
            {
               
                
                for (int j = 0; j < InData[i].data[1] && h + j < OutData[k].data.Length; j++)
                {
                    OutData[k].data[h + j] = InData[i].data[0];
                }
                if (onlyDraw)
                {
                    onlyDraw = false;
                    OutData[k].data[0] += 2;
                }
                if (i == InLen)   
                {
                    k = k + 1;
                }
                else if (InData[(i + 1) % 19].data[0] == 3)   
                {
                    if (h + InData[i].data[1] - 1 < OutData[k].data.Length)
                    {
                        OutData[k].data[h + InData[i].data[1] - 1] += 2;
                    }
                    h = h + InData[i].data[1];
                }
                else
                {
                    h = 0;
                    k = k + 1;
                }

                Temp = InData[i].data[0]; 
            }
            else if(Temp == -1)
            {
                if (i == InLen)
                {
                    // When every slot up to the newest is type 3, the column gets the marker 5 in
                    // its first cell.
                    OutData[k].data[0] = 5;
                    k = k + 1;
                }
                else
                    onlyDraw = true;
            }
            else
            {
                if (i == InLen)   
                {
                    k = k + 1;
                    break;
                }
                else if (InData[(i + 1) % 19].data[0] != Temp)   
                {
                    h = 0;
                    k = k + 1;
                }
            }

            if (i == InLen)
            {
                break;
            }

            i = (i + 1) % 19;          
        }

        return k;
    }

    /// <summary>
    /// Condenses the history into (type, length) columns, oldest first, and returns how many there
    /// are. A type-3 slot is dropped; when the runs on either side of it share a type, the next
    /// run's count is added to the previous column. Example: (1,2),(3,1),(1,3) with InLen 2 give
    /// the single column (1,5).
    /// </summary>
    public int GetWallBillData(BYTE_2[] InData, int InLen, ref BYTE_2[] OutData)
    {
        int i = (InLen + 1) % 19;
        if(InData[i].data[0] == 0)i = 0;
        if (i == InLen && InData[i].data[0] == 0)
        {
            return 0;
        }

        int k = 0;
        int Temp = -1;
        while (true)
        {
            if (InData[i].data[0] != 3)
            {
                OutData[k].data[0] = InData[i].data[0];
                OutData[k].data[1] = InData[i].data[1];
                k = k + 1;
                Temp = InData[i].data[0];
            }

            if (i == InLen)
            {
                break;
            }

            if (InData[i].data[0] == 3 && Temp != -1 && InData[(i + 1) % 19].data[0] == Temp)   
            {
                i = (i + 1) % 19;

                OutData[k - 1].data[1] += InData[i].data[1];
                if (i == InLen)
                {
                    break;
                }
            }

            i = (i + 1) % 19; ;          
        }

        return k;
    }


    /// <summary>
    /// Simulates one more result of type PrizeIndex and modifies InData. A type different from the
    /// newest slot's opens the next slot, or fills the newest in place when that slot is empty, and
    /// overwrites the oldest once the buffer is full. The same type adds 1 to the count.
    /// </summary>
    public void PredictionWallBill(BYTE_2[] InData,  int InLen, int PrizeIndex, ref int BigEyeRoad, ref int SmallEyeRoad, ref int CockroachRoad)
    {
        if (InData[InLen].data[0] != PrizeIndex)   
        {
            if (InData[InLen].data[0] != 0)
            {
                InLen = (InLen + 1) % 19;
            }
            InData[InLen].data[0] = (byte)PrizeIndex;
            InData[InLen].data[1] = 1;
        }
        else
        {
            // A count already at 30 stops here, leaving the outputs as the caller set them.
            if (InData[InLen].data[1] >= 30)
            {
                return;
            }

            InData[InLen].data[1] = (byte)(InData[InLen].data[1] + 1);
        }

        GetPredictionResult(InData, InLen, ref BigEyeRoad, ref SmallEyeRoad, ref CockroachRoad);
    }

    /// <summary>
    /// Rebuilds the column list from the simulated history and derives each road. It reports the
    /// type of that road's last run, or -1 when the road got no entries.
    /// </summary>
    public void GetPredictionResult(BYTE_2[] InData, int InLen, ref int BigEyeRoad, ref int SmallEyeRoad, ref int CockroachRoad)
    {
        BigEyeRoad = -1;
        SmallEyeRoad = -1;
        CockroachRoad = -1;
        int cnt1 = 0;

        BYTE_2[] WillBill_OutData = new BYTE_2[30];
        for (int i = 0; i < WillBill_OutData.Length; i++)
        {
            WillBill_OutData[i].data = new byte[2]; 
        }
        int WallBill_Len = 0;
        BYTE_2[] WallBill_Data = new BYTE_2[19];
        for (int i = 0; i < WallBill_Data.Length; i++)
        {
            WallBill_Data[i].data = new byte[2];   
        }
        WallBill_Len = GetWallBillData(InData, InLen, ref WallBill_Data);
        GetWallBillData(WallBill_Data, WallBill_Len, 1, 2, ref WillBill_OutData, ref cnt1);
        // cnt1 indexes the last run, so a count of 0 there means nothing was pushed.
        if (cnt1 >= 0 && WillBill_OutData[cnt1].data[1] > 0)
        {
            BigEyeRoad = WillBill_OutData[cnt1].data[0];
        }


        cnt1 = 0;
        for (int i = 0; i < WillBill_OutData.Length; i++)
        {
            WillBill_OutData[i].Init();
        }
        GetWallBillData(WallBill_Data, WallBill_Len, 2, 3, ref WillBill_OutData, ref cnt1);
        if (cnt1 >= 0 && WillBill_OutData[cnt1].data[1] > 0)
        {
            SmallEyeRoad = WillBill_OutData[cnt1].data[0];
        }


        cnt1 = 0;
        for (int i = 0; i < WillBill_OutData.Length; i++)
        {
            WillBill_OutData[i].Init();
        }
        GetWallBillData(WallBill_Data, WallBill_Len, 3, 4, ref WillBill_OutData, ref cnt1);
        if (cnt1 >= 0 && WillBill_OutData[cnt1].data[1] > 0)
        {
            CockroachRoad = WillBill_OutData[cnt1].data[0];
        }
    }

    /// <summary>
    /// Derives one road from the column list, pushing 1 or 2 per cell from column StartCol onward.
    /// Row 0 pushes 1 when columns StartCol-1 and StartCol-InterCols have equal length. A lower row
    /// pushes 1 when column StartCol-(InterCols-1) reaches that row. Example with (1,2) and lengths
    /// 3,2: row 1 of column 1 finds column 0 three long and pushes 1, giving the single run (1,1)
    /// with OutDataCount 0.
    /// </summary>
    public void GetWallBillData(BYTE_2[] Data, int DataCount, int StartCol, int InterCols, ref BYTE_2[] OutData, ref int OutDataCount)
    {
        OutDataCount = 0;

        // i starts at 1, so the first column begins at its second row. Row-0 checks therefore
        // start at column StartCol+1, where StartCol+1-InterCols is 0 for the pairs Init uses.
        int i = 1;

        if (DataCount <= 0) return;
        if (StartCol >= DataCount) return;
        bool bBigRedFirstHuiColumn = false;
        while(StartCol < DataCount)
        {
            if(Data[StartCol].data[1] <= i)
            {
                StartCol++;
                i = 0;
            }
            else
            {
                for (int j = i; j < Data[StartCol].data[1]; j++)
			    {
                    if (j == 0)
                    {
                        if ((Data[StartCol - 1].data[1] == Data[StartCol - InterCols].data[1]))
                        {
                            PushWallBillData(ref OutData, ref OutDataCount, 1);
                        }
                        else
                        {
                            PushWallBillData(ref OutData, ref OutDataCount, 2);
                        }
                    }
                    else
                    {
                        bBigRedFirstHuiColumn = false;
                        if (Data[StartCol - (InterCols-1) ].data[1] >= (j+1))
                        {
                            bBigRedFirstHuiColumn = true;
                        }

                        if (j == 1)
                        {
                            if (bBigRedFirstHuiColumn)
                            {
                                PushWallBillData(ref OutData, ref OutDataCount, 1);
                            }
                            else
                            {
                                PushWallBillData(ref OutData, ref OutDataCount, 2);
                            }
                        }
                        else if (bBigRedFirstHuiColumn)
                        {
                            PushWallBillData(ref OutData, ref OutDataCount, 1);
                        }
                        else if (j >= 3)
                        {
                            // Past row 2 with no matching cell, the last type repeats when the
                            // compared column is shorter than j-1; otherwise it flips between 1
                            // and 2.
                            if (Data[StartCol - (InterCols-1)].data[1] < (j-1))
                            {
                                PushWallBillData(ref OutData, ref OutDataCount, OutData[OutDataCount].data[0]);
                            }
                            else
                            {
                                PushWallBillData(ref OutData, ref OutDataCount, (byte)(3 - OutData[OutDataCount].data[0]));
                            }
                        }
                        else
                        {
                            PushWallBillData(ref OutData, ref OutDataCount, (byte)(3 - OutData[OutDataCount].data[0]));
                        }
                    }
			    }

                i = 0;
                StartCol++;
            }
        }
    }

    /// <summary>
    /// Appends one cell to a run list: the same type as the run at DataCount adds 1 to its count,
    /// and another type opens the next run. DataCount stays the index of the last run, so pushes
    /// 1,1,2 give (1,2),(2,1) with DataCount 1. Pushes beyond the array are logged and dropped.
    /// </summary>
    private void PushWallBillData(ref BYTE_2[] Data, ref int DataCount, byte PrizeIndex)
    {
        if (Data.Length <= DataCount)
        {
            Debug.LogError("Ω· π: " + Data.Length + "-" + DataCount);
            return;
        }
        if (DataCount == 0 && Data[DataCount].data[0] == 0)
        {
            Data[DataCount].data[0] = PrizeIndex;
            Data[DataCount].data[1] = 1;
        }
        else if (Data[DataCount].data[0] == PrizeIndex)
        {
            Data[DataCount].data[1] = (byte)(Data[DataCount].data[1] + 1);
        }
        else
        {
            if (Data.Length <= DataCount + 1)
            {
                Debug.LogError("Ω· π: " + Data.Length + "-" + (DataCount + 1));
                return;
            }
            DataCount = DataCount + 1;
            Data[DataCount].data[0] = PrizeIndex;
            Data[DataCount].data[1] = 1;
        }
    }








    /// <summary>
    /// Only hides the panel; the road items under it stay pooled.
    /// </summary>
    void OnClosePress()
    {
        gameObject.SetActive(false);
    }
}
