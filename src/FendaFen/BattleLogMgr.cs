/*
 * Records per-battle log entries and delivers them to the server, keeping undelivered entries in
 * PlayerPrefs under BATTLE_LOG as Base64 text. BattleLogMgr fills one open BattleLog through
 * createLog, useItemLog and getItemLog. onEnd then closes it into logList and either sends the
 * whole list or saves it. The constructor calls parseData, which replays stored entries through
 * the same createLog, useItemLog, getItemLog and LoadOnce path. SaveData and parseData share one
 * fixed field order, so a change to one must be mirrored in the other and in sendLog2Server.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Framework;
using Framework.Manager;

namespace FendaFen
{
    /// <summary>
    /// One battle's record holds the city, battle id, score and result. It also has fixed-size
    /// slots for used and obtained items, where an item id of 0 marks a free slot.
    /// </summary>
    public class BattleLog
    {
        private uint logIndex;
        private UInt16 cityId = 0;
		private ushort battleId = 0;
        private UInt32 battleScore = 0;
        private bool isWin = false;

        public struct UseItemS
        {
            private UInt32 itemId;
            private UInt16 itemNum;
            public UInt32 getItemId() { return itemId; }
            public UInt16 getItemNum() { return itemNum; }
            public void setItem(UInt32 id, UInt16 num)
            {
                itemId = id;
                itemNum = num;
            }
        }
        
        public struct GetItemS
        {
            private UInt32 itemId;
            private UInt16 itemNum;
            public UInt32 getItemId() { return itemId; }
            public UInt16 getItemNum() { return itemNum; }
            public void setItem(UInt32 id, UInt16 num)
            {
                itemId = id;
                itemNum = num;
            }
        }

        /// <summary>
        /// These are arrays of structs, so useItem[i].setItem changes the stored element itself
        /// rather than a copy. New elements start with id 0, which means free.
        /// </summary>
        public UseItemS[] useItem = new UseItemS[3];
        public GetItemS[] getItem = new GetItemS[4];

        public void setLog(uint index, UInt16 cId, UInt16 mapId)
        {
            logIndex = index;
            cityId = cId;
            battleId = mapId;
        }
        public UInt16 getBattleId()
        { return battleId; }
        public UInt16 getCityId()
        { return cityId; }
        public void setBattleScore(UInt32 v)
        {
            battleScore = v;
        }
        public UInt32 getBattleScore()
        { return battleScore; }

        public void setBattleResult(bool b)
        { isWin = b; }
        public bool getBattleResult()
        { return isWin; }

        //使用的道具
        public void addUseItem(UInt32 itemId, UInt16 itemNum)
        {
            // Takes the first slot whose id is 0. Once all three are filled, further items are not
            // recorded. An item passed with id 0 leaves its slot looking free for the next call.
            for (int i = 0; i < 3; i++)
            {
                //找空道具信息
                if (useItem[i].getItemId() == 0)
                {
                    useItem[i].setItem(itemId, itemNum);
                    break;
                }
            }
        }

        //获得的道具
        public void addGetItem(UInt32 itemId, UInt16 itemNum)
        {
            for (int i = 0; i < 3; i++)
            {
                //找空道具信息
                if (getItem[i].getItemId() == 0)
                {
                    getItem[i].setItem(itemId, itemNum);
                    break;
                }
            }
        }

        public void clear()
        {
            logIndex = 0;
            cityId = 0;
            battleId = 0;
            isWin = false;
            battleScore = 0;

            for (int i = 0; i < 3; i += 1)
            {
                useItem[i].setItem(0, 0);
                getItem[i].setItem(0, 0);
            }
        }

    }
    
    public class BattleLogMgr
    {
        private BattleLog curLog;
        /// <summary>
        /// Counts entries created since the last send and is reset to 0 by sendLog2Server.
        /// </summary>
        private uint index = 0;

        List<BattleLog> logList = new List<BattleLog>();

        public BattleLogMgr()
        {
            curLog = new BattleLog();
            parseData();
        }

        //创建log
        public void createLog(UInt16 cId, UInt16 battleId)
        {
            index++;
            curLog.setLog(index, cId, battleId);
        }

        //使用道具
        public void useItemLog(UInt32 itemId, UInt16 itemNum)
        {
            curLog.addUseItem(itemId, itemNum);
        }

        //获得道具
        public void getItemLog(UInt32 itemId, UInt16 itemNum)
        {
            curLog.addGetItem(itemId, itemNum);
        }

        //战斗结束
        public void onEnd(bool isWin, uint score)
        {
            //结束
            curLog.setBattleScore(score);
            curLog.setBattleResult(isWin);

            logList.Add(curLog);
            // logList keeps a reference to the closed entry, so a fresh object is needed here.
            // Otherwise the next battle's calls would overwrite an entry already in the list.
            curLog = new BattleLog();

            if (LuaHelper.GetNetManager().IsConnect)
            {
                sendLog2Server();
            }
            else
            {
                // When offline, the whole pending list is written back, including entries restored
                // at startup, and it replaces any previously saved value.
                PlayerPrefs.DeleteKey("BATTLE_LOG");
                SaveData();
            }
        }

        /// <summary>
        /// Performs the same closing step as onEnd without sending or saving. parseData uses it so
        /// that restoring entries does not rewrite the key it is still reading.
        /// </summary>
        public void LoadOnce(bool isWin, uint score)
        {
            //结束
            curLog.setBattleScore(score);
            curLog.setBattleResult(isWin);

            logList.Add(curLog);
            curLog = new BattleLog();
        }

        private void sendMsg(ushort cmd, StreamBuffer buff)
        {
            Framework.Manager.NetworkManager.AddSend(cmd, buff);
        }

        public void sendLog2Server()
        {
            if (!LuaHelper.GetNetManager().IsConnect)
                return;
            StreamBuffer buff = new StreamBuffer();
            ushort cmd1 = 2053;
            buff.WriteData(cmd1);
            buff.WriteData(1);

            // Every pending entry goes into one message after the count. Each entry holds city,
            // battle id, score and result as 0 or 1, then three used-item and four obtained-item
            // id/count pairs.
            ushort num = (ushort)logList.Count;
            buff.WriteData(num);

            foreach (BattleLog log in logList)
            {
                buff.WriteData(log.getCityId());

                buff.WriteData(log.getBattleId());
                buff.WriteData(log.getBattleScore());

                ushort booln = (log.getBattleResult()) ? (ushort)1 : (ushort)0;
                buff.WriteData(booln);

                for (int i = 0; i < 3; i++)
                {
                    buff.WriteData(log.useItem[i].getItemId());
                    buff.WriteData(log.useItem[i].getItemNum());
                }

                for (int i = 0; i < 4; i++)
                {
                    buff.WriteData(log.getItem[i].getItemId());
                    buff.WriteData(log.getItem[i].getItemNum());
                }
            }

            sendMsg(cmd1, buff);
            // After the message is queued, the pending list and its counter are emptied and the
            // saved copy is deleted. The same entries are therefore not sent again on a later call
            // or restart.
            index = 0;
            logList.Clear();

            PlayerPrefs.DeleteKey("BATTLE_LOG");
        }

        public void SaveData()
        {
            ByteBuffer buff = new ByteBuffer();
            UInt16 num = (UInt16)logList.Count;
            buff.WriteUshort(num);

            foreach (BattleLog log in logList)
            {
                buff.WriteUshort(log.getCityId());

                buff.WriteUshort(log.getBattleId());
                buff.WriteUint(log.getBattleScore());

                UInt16 booln = (log.getBattleResult()) ? (UInt16)1 : (UInt16)0;
                buff.WriteUshort(booln);

                for (int i = 0; i < 3; i++)
                {
                    buff.WriteUint(log.useItem[i].getItemId());
                    buff.WriteUshort(log.useItem[i].getItemNum());
                }

                for (int i = 0; i < 4; i++)
                {
                    buff.WriteUint(log.getItem[i].getItemId());
                    buff.WriteUshort(log.getItem[i].getItemNum());
                }
            }

            // The bytes are stored as Base64 text, which parseData decodes back to the same bytes.
            string dataString = System.Convert.ToBase64String(buff.ToBytes());
            PlayerPrefs.SetString("BATTLE_LOG", dataString);
        }

        public void parseData()
        {
            string dataString = "";
            dataString = PlayerPrefs.GetString("BATTLE_LOG");
            byte[] data = System.Convert.FromBase64String(dataString);
            ByteBuffer buff = new ByteBuffer(data);

            ushort num = buff.ReadUShort();

            // Each stored entry is rebuilt through the normal logging calls. When called from the
            // constructor, index ends equal to the number of restored entries: for example, two
            // stored entries leave index at 2 and logList holding two items.
            for(uint i = 0; i < num; i += 1)
            {
                UInt16 k = buff.ReadUShort();
                UInt16 v2 = buff.ReadUShort();
                createLog(k, v2);

                uint score = buff.ReadUInt();
                UInt16 booln = buff.ReadUShort();

                // Any nonzero stored value counts as a win.
                bool boo1 = (booln == 0) ? false : true;

                for (int j = 0; j < 3; j++)
                {
                    UInt32 use_idx = buff.ReadUInt();
                    UInt16 use_num = buff.ReadUShort();
                    useItemLog(use_idx, use_num);
                }

                for (int j = 0; j < 4; j++)
                {
                    UInt32 get_idx = buff.ReadUInt();
                    UInt16 get_num = buff.ReadUShort();
                    getItemLog(get_idx, get_num);
                }

                LoadOnce(boo1, score);
            }

            // The key is removed after loading, so restored entries exist only in memory until
            // onEnd saves or sends them.
            PlayerPrefs.DeleteKey("BATTLE_LOG");
        }


    }
}
