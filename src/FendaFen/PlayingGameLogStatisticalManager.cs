/*
 * Keeps numbered log strings, persists them as one '|'-joined string through GlobalManager, and
 * sends the newest ten through LoginCore. Numbel is the highest key in use. SetDicKey opens a new
 * empty entry and AddLog overwrites that newest one. RemoveLogTen drops the newest ten entries or
 * clears everything. GetLastPlayingGameLog rebuilds the list from the saved string.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FendaFen
{
    public class PlayingGameLogStatisticalManager
    {
        private int Numbel = 0;
        public Dictionary<int, string> GameLogNumDic = new Dictionary<int, string>();

        public PlayingGameLogStatisticalManager() { }

        public void SetDicKey()
        {
            // Keys run from 1 to Numbel, so the new key is one past the current top.
            // Dictionary.Add throws if that key already exists.
            Numbel++;
            GameLogNumDic.Add(Numbel, string.Empty);
        }

        public void AddLog(string Str)
        {
            if (GameLogNumDic.ContainsKey(Numbel))
            {
                GameLogNumDic[Numbel] = Str;
            }
        }

        public void RemoveLogTen()
        {
            if (GameLogNumDic.Count <= 10)
            {
                GameLogNumDic.Clear();
                Numbel = 0;
                GlobalManager.Instance.SetPlayingLog(string.Empty);
            }
            else
            {
                // Removes the keys from Numbel down to Numbel - 9. With keys 1 to 13, keys 13 down
                // to 4 go, Numbel ends at 3, and SaveLog writes the three entries left.
                for (var i = 0; i < 10; i++)
                {
                    if (GameLogNumDic.ContainsKey(Numbel))
                    {
                        GameLogNumDic.Remove(Numbel);
                    }
                    Numbel -= 1;
                    if (Numbel <= 0)
                    {
                        Numbel = 0;
                    }
                }
                SaveLog();
            }
        }

        public void SaveLog()
        {
            string str = string.Empty;
            foreach (string value in GameLogNumDic.Values)
            {
                str += value + "|";
            }
            // Skips saving when nothing was joined. With values "a" and "b", str is "a|b|", and
            // the trailing bar is cut to save "a|b".
            if (str.Length > 1)
            {
                GlobalManager.Instance.SetPlayingLog(str.Substring(0, str.Length - 1));
            }
        }

        public void SendLog()
        {
            int num = Numbel;
            byte[] returnbyte = new byte[0];
            // Walks down from the newest key over at most ten keys, building the bytes newest
            // first. Each entry keeps its trailing '|', and a missing key still counts toward the
            // ten.
            for (var i = 0; i < 10 && num > 0; i++, num -= 1)
            {
                if (GameLogNumDic.ContainsKey(num))
                {
                    byte[] temp1 = System.Text.Encoding.UTF8.GetBytes(GameLogNumDic[num] + "|");
                    byte[] tem = new byte[returnbyte.Length + temp1.Length];
                    System.Buffer.BlockCopy(returnbyte, 0, tem, 0, returnbyte.Length);
                    System.Buffer.BlockCopy(temp1, 0, tem, returnbyte.Length, temp1.Length);
                    returnbyte = new byte[tem.Length];
                    returnbyte = tem;
                }
            }
            if (returnbyte.Length == 0)
            {
                Debug.LogError("赶紧的  数据是空的");
                return;
            }
            LoginCore.Instance.SendPlayingLog(returnbyte);
        }
        //数据落地
        public void GetLastPlayingGameLog()
        {
            string str = GlobalManager.Instance.GetPlayingLog();
            if (str == null || str == string.Empty)
            {
                return;
            }
            // Entries get keys 1 to n in stored order. For example, "a|b" gives {1:a, 2:b} and
            // Numbel 2.
            string[] strs = str.Split('|');
            for (var i = 0; i < strs.Length; i++)
            {
                int num = i + 1;
                GameLogNumDic.Add(num, strs[i]);
            }
            Numbel = strs.Length;
        }
    }
}
