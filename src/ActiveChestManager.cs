/*
 * Holds chest reward state from the server in one lazily created shared instance. HandleRewardData
 * branches on the assistant ID. ID 1 replaces the chest probability list with a header struct and
 * the records that follow it. ID 3 passes a reward to the first player group's UI. InitMaxValue
 * sets the threshold that UpdateActiveProgress compares against, so it should run first.
 * OpenAvciveChest sends an open request built from the current user, the current room and Chest.
 */
using UnityEngine;
using GameDefine_100003300;
using Library_100003300;
using System;
using System.Collections.Generic;
using Define_100003300;
using Ionic.Zlib;
using TorriZa;
using ChestGetProbability = Game_10306600.ChestGetProbability;

public class ActiveChestManager
{
    private static ActiveChestManager myInstance;

    /// <summary>
    /// Holds only entries with ActionAttribute above zero, in ascending order, and is rebuilt on
    /// each strategy push.
    /// </summary>
    public List<ChestGetProbability> listChestProbability = new List<ChestGetProbability>();

    public MSG_SRV_CHEST_REWARD_STRA1 ActiveChestInfo = new MSG_SRV_CHEST_REWARD_STRA1();
    public MSG_REWARD_CHEST Chest;

    /// <summary>
    /// Both stay zero until InitMaxValue runs, so an early progress update compares against zero.
    /// </summary>
    public int iMaxActiveVal = 0, iMaxSunshineVal = 0;//活跃度和阳光值的上限
    /// <summary>
    /// fCurTotal keeps the previous total so that UpdateActiveProgress can tell when a new total
    /// crosses the maximum.
    /// </summary>
    public float fCurAdd = 0, fCurTotal = 0;

    public static ActiveChestManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = new ActiveChestManager();
            }
            return myInstance;
        }
    }

    public ActiveChestManager()
    {

    }

    public void HandleRewardData(NetMessageHead headStruct, byte[] mainMsg)
    {
        Debug.Log("接收到游戏数据: MainID " + headStruct.dwMainID + " AssistantID: " + headStruct.dwAssistantID);
        switch (headStruct.dwAssistantID)
        {
            case 1:   //推送策略

                ActiveChestInfo = DataParse_100003300.BytesToStruct<MSG_SRV_CHEST_REWARD_STRA1>(mainMsg);
                int iStructLength = DataParse_100003300.GetStructLength<MSG_SRV_CHEST_REWARD_STRA1>();

                // The records fill everything after the header, so a 100-byte payload with a
                // 20-byte header gives 80 bytes of chest records.
                byte[] chestBytes = new byte[mainMsg.Length - iStructLength];
                DataParse_100003300.MemCpy(chestBytes, mainMsg, 0, iStructLength, chestBytes.Length);
                List<ChestGetProbability> listChest = DataParse_100003300.ByteListToStructList<ChestGetProbability>(chestBytes);

                //排序【0号不可获取，正常随机时应当跳过】
                listChest.Sort((ChestGetProbability a, ChestGetProbability b) => { return a.ActionAttribute.CompareTo(b.ActionAttribute); });
                // The list is cleared only after parsing has finished, so it is never left half
                // filled.
                listChestProbability.Clear();
                for (int i = 0; i < listChest.Count; i++)
                {
                    // Entry 0 cannot be obtained, so it is dropped, and the sorted order carries
                    // over to the stored list.
                    if (listChest[i].ActionAttribute > 0)
                    {
                        listChestProbability.Add(listChest[i]);
                    }
                }
                break;

            //同5门店模式，领取绿包奖励信息
            case 3:
                MSG_HARRP_REWARD hapReward = DataParse_100003300.BytesToStruct<MSG_HARRP_REWARD>(mainMsg);
                // Rewards of any other style are ignored.
                if (hapReward.iRewardStyle == 1)
                {
                    _10003300.GameUIManager gameUi = MonoSingleton<BaseGameUIManager>.Instance as _10003300.GameUIManager;
                    // The cast gives null when the UI manager is some other type, and then nothing
                    // is updated.
                    if (gameUi != null)
                    {
                        gameUi.PlayerGroups[0].UpdateHappyReward(hapReward);
                    }
                }
                break;
        }
    }

    public void InitMaxValue(int iActiveVal, int iSunshineVal)
    {
        iMaxActiveVal = iActiveVal;
        iMaxSunshineVal = iSunshineVal;
    }

    //更新活跃度和阳光值进度条
    public void UpdateActiveProgress(float fNewCurAdd, float fNewCurTotal)
    {
        // Both bounds are inclusive. With a maximum of 100, moving from 90 to 100 sends the
        // request, and moving from 100 to 120 sends it again because 100 <= 100 still holds.
        if (fCurTotal <= iMaxActiveVal && iMaxActiveVal <= fNewCurTotal)
        {
            //游戏中活跃度达到要求，领取黄包奖励
            GameManager_100003300.Instance.SendGameData(180, 100);
        }
        // The new total is stored after the check, so the next call compares against it.
        fCurAdd = fNewCurAdd;
        fCurTotal = fNewCurTotal;
    }

    //打开小包
    public void OpenAvciveChest()
    {
        MSG_C_OPEN_CHEST c_chest = new MSG_C_OPEN_CHEST();
        c_chest.iUserID = GameManager_100003300.Instance.MyUserInfo.uiUserID;
        c_chest.iRoomID = CommonBase_100003300._CurrentRoomInfo.uRoomID;
        c_chest.iPropID = Chest.iPropId;
        NetController_100003300.Instance.SendData<MSG_C_OPEN_CHEST>(c_chest, 160, 18, ServerTypes.W_SERVER);
		NGUIDebug.Log("发送获取宝箱奖励！");
	}
}
