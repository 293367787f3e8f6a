/*
 * Saves and loads per-level progress as a single comma-joined string under one PlayerPrefs key.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FendaFen
{
    [System.Serializable]
    public class Player
    {
        public int Level;
        public string Name;
        public bool Locked;
        public int Stars;
        public int HightScore;
        public int Background;
        /// <summary>
        /// Writes four fields and a trailing comma, e.g. "False,3,1200,2,". Level and Name are not
        /// stored; Load rebuilds them from position.
        /// </summary>
        public string ToSaveString()
        {

           string data = Locked + ","  + Stars + "," + HightScore + "," + Background + ",";
            return data;
        }
    }

    public class PlayerUtils
    {
        string KEY_DATA = "DATA";
        string data = string.Empty;
        string[] dataSplit;
        Player p;
        public void Save(List<Player> Maps)
        {
            data = string.Empty;
            foreach (var item in Maps)
            {
                // Records are concatenated in list order, and that order becomes each level's
                // number on load.
                data += item.ToSaveString();
            }

            UnityEngine.PlayerPrefs.SetString(KEY_DATA, data);
        }
        public List<Player> Load()
        {
            List<Player> players = new List<Player>();
            string dataStr = UnityEngine.PlayerPrefs.GetString(KEY_DATA, string.Empty);
            dataSplit = dataStr.Split(',');
            // Expects 297 records; record i reads fields i*4 to i*4+3, so level 2 uses indexes
            // 4–7.
            for (int i = 0; i < 297; i++)
            {
                p = new Player();
                p.Level = i + 1;
                p.Name = (i + 1).ToString();
                // bool.Parse accepts the "True"/"False" text that ToSaveString writes.
                p.Locked = bool.Parse(dataSplit[i * 4]);
                p.Stars = int.Parse(dataSplit[i * 4 + 1]);
                p.HightScore = int.Parse(dataSplit[i * 4 + 2]);
                p.Background = int.Parse(dataSplit[i * 4 + 3]);
                players.Add(p);
            }
            return players;
        }
    }
}
