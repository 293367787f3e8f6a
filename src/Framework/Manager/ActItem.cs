/*
 * Row classes for the game's configuration tables. Each public field takes one column value, and
 * the classes with a ModelData method turn packed text columns into lists, 9x9 grids and point
 * sets that the rest of the program can index. Commas split the numbers inside one entry, while
 * ';' or '|' split the entries, depending on the column. Most parsers fill their list only while
 * it is empty, so later calls keep the first result; the monster, grass, pen, price and victory
 * parsers clear and rebuild on every call. Numbers are read with int.Parse, so a blank or
 * non-numeric piece throws FormatException, and a missing field throws IndexOutOfRangeException,
 * leaving lists filled before the throw in place.
 */
using System.Collections.Generic;

namespace Framework.Manager
{
    //活动表-----------------------------开始
    public class ActItem
    {
        public int ID;
        public int PartID;
        public int BgmG;
        public int Empty;
        /// <summary>
        /// GameModeName, GameType and ModeData come in three numbered sets; GetListGameModeName
        /// turns set n into element n-1 of ListGameModeName.
        /// </summary>
        public int GameModeName1;
        public int GameType1;
        public int ModeData1;
        public int GameModeName2;
        public int GameType2;
        public int ModeData2;
        public int GameModeName3;
        public int GameType3;
        public int ModeData3;
        public int MoveLimit;
        public int NumberOfColours;
        public int FallObjMax;
        /// <summary>
        /// Holds at most one 9x9 grid, built from BoardActiveData with 1 in each listed cell and 0
        /// elsewhere; an empty list is how the parser tells that it has not run yet.
        /// </summary>
        public List<int[,]> ListBoardActive = new List<int[,]>();
        public string BoardActiveData = string.Empty;
        /// <summary>
        /// Holds at most one 9x9 grid built from BombNum, whose cells hold the third number of each
        /// entry.
        /// </summary>
        public List<int[,]> ListPowerPosCount = new List<int[,]>();
        public string BombNum = string.Empty;
        /// <summary>
        /// Filled from GiftsDrop, one ChessTypePre per '|'-separated entry, in column order.
        /// </summary>
        public List<ChessTypePre> ListGiftsDrop = new List<ChessTypePre>();
        public string GiftsDrop = string.Empty;
        /// <summary>
        /// Holds at most one 9x9 grid of 1s from DropPick; it stays empty when the column is two
        /// characters or shorter.
        /// </summary>
        public List<int[,]> ListDropPick = new List<int[,]>();
        public string DropPick = string.Empty;
        public string PartData = string.Empty;
        /// <summary>
        /// One inner list per '|'-separated group of PartData, holding that group's numbers in
        /// order.
        /// </summary>
        public List<List<int>> ListPartData = new List<List<int>>();
        public string Portals1 = string.Empty;//物件
        public string Portals2 = string.Empty;
        public string Portals3 = string.Empty;
        /// <summary>
        /// Three inner lists, with indexes 0, 1 and 2 parsed from Puzzle1, Puzzle2 and Puzzle3.
        /// </summary>
        public List<List<MonsterPointID>> ListPuzzleS_3 = new List<List<MonsterPointID>>();
        public string Puzzle1 = string.Empty;//物件
        public string Puzzle2 = string.Empty;
        public string Puzzle3 = string.Empty;
        /// <summary>
        /// Three inner lists, with indexes 0, 1 and 2 parsed from BossData1, BossData2 and
        /// BossData3.
        /// </summary>
        public List<List<MonsterPointID>> ListBossDataS_3 = new List<List<MonsterPointID>>();
        public string BossData1 = string.Empty;//物件
        public string BossData2 = string.Empty;//物件
        public string BossData3 = string.Empty;//物件
        public List<GameMode> ListGameModeName = new List<GameMode>();
        /// <summary>
        /// One GrassDataModel per '|' entry of GrassData1 that contains a comma.
        /// </summary>
        public List<GrassDataModel> ListGrassData = new List<GrassDataModel>();
        public string GrassData1 = string.Empty;//物件
        /// <summary>
        /// Filled from PenData1, one model per '|' entry that contains a comma.
        /// </summary>
        public List<MouseDataModel> ListMouseData = new List<MouseDataModel>();
        public string PenData1 = string.Empty;//物件
        /// <summary>
        /// Filled from YanJiaTimes1, one model per '|' entry that contains a comma.
        /// </summary>
        public List<YanJiaTimesDataModel> ListYanJiaTimesData = new List<YanJiaTimesDataModel>();
        public string YanJiaTimes1 = string.Empty;//物件---------
        public string ScoreTargets = string.Empty;
        /// <summary>
        /// The numbers of ScoreTargets, in column order.
        /// </summary>
        public List<int> ListScoreTargets = new List<int>();
        /// <summary>
        /// Holds at most one list: every number of FallObjData, with the ';' grouping flattened
        /// away.
        /// </summary>
        public List<List<int>> ListFallObjData = new List<List<int>>();
        public string FallObjData = string.Empty;
        /// <summary>
        /// Runs every parser of this row once. Each parser reads only its own text column and
        /// writes only its own list, so the sequence matters only because a throw stops the
        /// remaining calls. ListBoardActive, built last, stays empty if any earlier column is
        /// malformed.
        /// </summary>
        public void ModelData()
        {
            GetListDropPick();
            GetListGiftsDropCount();
            GetListPowerPosCount();
            GetListFallObjData();
            GetListPartData();
            GetListPuzzleS_3();
            GetListGrassData();
            GetListMonseData();
            GetListYanJiaTimesData();
            GetListBossDataS_3(); //怪物行为模板
            GetListGameModeName();
            GetListScoreTargets();
            GetListBoardActive();
        }
        /// <summary>
        /// Marks each cell listed in BoardActiveData as 1 in a fresh 9x9 grid, with entries written
        /// as 'first,second' index pairs split by ';'. Example: "0,0;3,4" sets temp[0,0] and
        /// temp[3,4] and leaves the other 79 cells at 0.
        /// </summary>
        public void GetListBoardActive()
        {
            if (ListBoardActive.Count == 0)
            {
                string str = BoardActiveData;
                // There is no length guard here. An empty column splits into one empty entry,
                // which int.Parse rejects, so this column must list at least one cell.
                string[] linestr = str.Split(';');
                int[,] temp = new int[9, 9];
                for (byte i = 0; i < linestr.Length; i++)
                {
                    string[] temp2 = linestr[i].Split(',');
                    // Both indexes must lie in 0..8, or the array write throws; a repeated pair
                    // just sets the same cell again.
                    temp[int.Parse(temp2[0]), int.Parse(temp2[1])] = 1;
                }
                ListBoardActive.Add(temp);
            }
        }
        /// <summary>
        /// Reads '|'-separated 'code,value' entries into ListGiftsDrop; each entry needs both
        /// numbers, or temp2[1] is out of range.
        /// </summary>
        public void GetListGiftsDropCount()
        {
            // Cells of three characters or fewer are treated as empty and leave the list empty; the
            // shortest entry the loop can read, "11,1", is four characters long.
            if (ListGiftsDrop.Count == 0 && GiftsDrop.Length > 3)
            {
                string str = GiftsDrop;
                string[] linestr = str.Split('|');
                for (byte i = 0; i < linestr.Length; i++)
                {
                    ChessTypePre temp = new ChessTypePre();
                    string[] temp2 = linestr[i].Split(',');
                    // The first number packs two enums: its tens give the chess type and its units
                    // digit gives the number type. Example: "23,50" gives chesstype 2, numtype 3
                    // and Pre 50, while "7,5" gives chesstype 0 and numtype 7.
                    temp.chesstype = (FendaFen.ChessType)(int.Parse(temp2[0]) / 10);
                    temp.numtype = (FendaFen.NumType)(int.Parse(temp2[0]) % 10);
                    temp.Pre = int.Parse(temp2[1]);
                    ListGiftsDrop.Add(temp);
                }
            }
        }
        /// <summary>
        /// Writes '|'-separated 'first,second,value' entries into a 9x9 grid. Example:
        /// "1,2,3|4,5,6" sets temp[1,2]=3 and temp[4,5]=6; a repeated cell keeps the later value,
        /// and unlisted cells stay 0.
        /// </summary>
        public void GetListPowerPosCount()
        {
            // Cells shorter than the shortest entry, "2,3,4", leave the list
            // empty.
            if (ListPowerPosCount.Count == 0 && BombNum.Length > 4)
            {
                string str = BombNum;
                string[] linestr = str.Split('|');
                int[,] temp = new int[9, 9];
                for (byte i = 0; i < linestr.Length; i++)
                {
                    string[] temp2 = linestr[i].Split(',');
                    temp[int.Parse(temp2[0]), int.Parse(temp2[1])] = int.Parse(temp2[2]);
                }
                ListPowerPosCount.Add(temp);
            }
        }
        /// <summary>
        /// Uses the same grid-of-1s format as GetListBoardActive, with ';' between the pairs.
        /// </summary>
        public void GetListDropPick()
        {
            if (ListDropPick.Count == 0)
            {
                string str = DropPick;
                // The shortest pair, "0,0", is three characters long, so two characters or fewer
                // count as an empty cell and leave the list empty.
                if (str.Length > 2)
                {
                    string[] linestr = str.Split(';');
                    int[,] temp = new int[9, 9];
                    for (byte i = 0; i < linestr.Length; i++)
                    {
                        string[] temp2 = linestr[i].Split(',');
                        temp[int.Parse(temp2[0]), int.Parse(temp2[1])] = 1;
                    }
                    ListDropPick.Add(temp);
                }
            }
        }
        /// <summary>
        /// Joins every number of FallObjData into a single list. Example: "1,2;3" gives one entry,
        /// [1,2,3].
        /// </summary>
        public void GetListFallObjData()
        {
            if (ListFallObjData.Count == 0)
            {
                string str = FallObjData;
                // Two characters or fewer leave the list empty.
                if (str.Length > 2)
                {
                    string[] linestr = str.Split(';');
                    List<int> Li = new List<int>();
                    for (byte i = 0; i < linestr.Length; i++)
                    {
                        string[] temp2 = linestr[i].Split(',');
                        for (int j = 0; j < temp2.Length; j++)
                        {
                            Li.Add(int.Parse(temp2[j]));
                        }
                    }
                    ListFallObjData.Add(Li);
                }
            }
        }
        /// <summary>
        /// Builds one number list per '|' group. Example: "1,2|3" gives [[1,2],[3]]. There is no
        /// length guard, so an empty PartData throws from int.Parse.
        /// </summary>
        public void GetListPartData()
        {
            if (ListPartData.Count == 0)
            {
                string str = PartData;
                string[] linestr = str.Split('|');
                for (byte i = 0; i < linestr.Length; i++)
                {
                    List<int> temp = new List<int>();
                    string[] temp2 = linestr[i].Split(',');
                    for (int j = 0; j < temp2.Length; j++)
                    {
                        temp.Add(int.Parse(temp2[j]));
                    }
                    ListPartData.Add(temp);
                }
            }
        }
        /// <summary>
        /// Parses three ';'-separated placement strings. Each entry 'x,y,size,monster' becomes a
        /// MonsterPointID covering a size-by-size square whose corner is (x,y).
        /// </summary>
        public void GetListPuzzleS_3()//怪物固定位置（物件）
        {
            // Clearing first makes the Count check always pass, so every call rebuilds all three
            // sets instead of keeping an earlier result.
            ListPuzzleS_3.Clear();
            if (ListPuzzleS_3.Count == 0)
            {
                string[] linestr = Puzzle1.Split(';');
                List<MonsterPointID> templist = new List<MonsterPointID>();
                for (byte i = 0; i < linestr.Length; i++)
                {
                    string[] temp2 = linestr[i].Split(',');
                    MonsterPointID temp = new MonsterPointID();
                    // An entry without a comma, such as the single empty entry of a blank column,
                    // is still added as a default MonsterPointID with no points. An entry with a
                    // comma needs all four fields, or the indexing throws.
                    if (temp2.Length > 1)
                    {
                        temp.MonstSize = int.Parse(temp2[2]);
                        // x advances in the outer loop and y in the inner one. Example: "2,3,2,7"
                        // yields (2,3),(2,4),(3,3),(3,4) with Monster 7; a size of 0 or below
                        // yields no points but is still stored in MonstSize.
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[0]) + j;
                                point.Point_y = int.Parse(temp2[1]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        temp.Monster = int.Parse(temp2[3]);
                    }
                    templist.Add(temp);
                }
                ListPuzzleS_3.Add(templist);

                // Puzzle2 goes through the same steps and lands at index 1.
                string[] linestr2 = Puzzle2.Split(';');
                List<MonsterPointID> templist2 = new List<MonsterPointID>();
                for (byte i = 0; i < linestr2.Length; i++)
                {
                    string[] temp2 = linestr2[i].Split(',');
                    MonsterPointID temp = new MonsterPointID();
                    if (temp2.Length > 1)
                    {
                        temp.MonstSize = int.Parse(temp2[2]);
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[0]) + j;
                                point.Point_y = int.Parse(temp2[1]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        temp.Monster = int.Parse(temp2[3]);
                    }
                    templist2.Add(temp);
                }
                ListPuzzleS_3.Add(templist2);

                // Puzzle3 lands at index 2, so a call that completes leaves exactly three entries.
                string[] linestr3 = Puzzle3.Split(';');
                List<MonsterPointID> templist3 = new List<MonsterPointID>();
                for (byte i = 0; i < linestr3.Length; i++)
                {
                    string[] temp2 = linestr3[i].Split(',');
                    MonsterPointID temp = new MonsterPointID();
                    if (temp2.Length > 1)
                    {
                        temp.MonstSize = int.Parse(temp2[2]);
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[0]) + j;
                                point.Point_y = int.Parse(temp2[1]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        temp.Monster = int.Parse(temp2[3]);
                    }
                    templist3.Add(temp);
                }
                ListPuzzleS_3.Add(templist3);
            }
        }
        /// <summary>
        /// Uses the same 'x,y,size,monster' entries and square expansion as GetListPuzzleS_3,
        /// reading BossData1, BossData2 and BossData3 into indexes 0, 1 and 2.
        /// </summary>
        public void GetListBossDataS_3()	//BossAI类型的怪物行为模板设置
        {
            // Cleared first, so each call rebuilds all three sets.
            ListBossDataS_3.Clear();
            if (ListBossDataS_3.Count == 0)
            {
                string[] linestr = BossData1.Split(';');
                List<MonsterPointID> templist = new List<MonsterPointID>();
                for (byte i = 0; i < linestr.Length; i++)
                {
                    string[] temp2 = linestr[i].Split(',');
                    MonsterPointID temp = new MonsterPointID();
                    // Entries without a comma still add an empty MonsterPointID, as in the puzzle
                    // parser.
                    if (temp2.Length > 1)
                    {
                        temp.MonstSize = int.Parse(temp2[2]);
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[0]) + j;
                                point.Point_y = int.Parse(temp2[1]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        temp.Monster = int.Parse(temp2[3]);
                    }
                    templist.Add(temp);
                }
                ListBossDataS_3.Add(templist);

                // BossData2 goes through the same steps and lands at index 1.
                string[] linestr2 = BossData2.Split(';');
                List<MonsterPointID> templist2 = new List<MonsterPointID>();
                for (byte i = 0; i < linestr2.Length; i++)
                {
                    string[] temp2 = linestr2[i].Split(',');
                    MonsterPointID temp = new MonsterPointID();
                    if (temp2.Length > 1)
                    {
                        temp.MonstSize = int.Parse(temp2[2]);
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[0]) + j;
                                point.Point_y = int.Parse(temp2[1]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        temp.Monster = int.Parse(temp2[3]);
                    }
                    templist2.Add(temp);
                }
                ListBossDataS_3.Add(templist2);

                // BossData3 lands at index 2.
                string[] linestr3 = BossData3.Split(';');
                List<MonsterPointID> templist3 = new List<MonsterPointID>();
                for (byte i = 0; i < linestr3.Length; i++)
                {
                    string[] temp2 = linestr3[i].Split(',');
                    MonsterPointID temp = new MonsterPointID();
                    if (temp2.Length > 1)
                    {
                        temp.MonstSize = int.Parse(temp2[2]);
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[0]) + j;
                                point.Point_y = int.Parse(temp2[1]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        temp.Monster = int.Parse(temp2[3]);
                    }
                    templist3.Add(temp);
                }
                ListBossDataS_3.Add(templist3);
            }
        }
        /// <summary>
        /// Each '|' entry has seven fields: monster, type, size, x, y, once count and GasDataID.
        /// Example: "5,1,1,4,4,2,9" gives one point, (4,4).
        /// </summary>
        public void GetListGrassData()// 草地(物件以上)怪物类型
        {
            ListGrassData.Clear();
            if (ListGrassData.Count == 0)
            {
                string[] linestr = GrassData1.Split('|');
                for (byte i = 0; i < linestr.Length; i++)
                {
                    string[] temp2 = linestr[i].Split(',');
                    GrassDataModel temp = new GrassDataModel();
                    // Unlike the puzzle parser, this one skips entries without a comma, so a blank
                    // GrassData1 leaves the list empty. A shorter entry that has commas throws on
                    // a missing index.
                    if (temp2.Length > 1)
                    {
                        temp.Monster = int.Parse(temp2[0]);
                        temp.Type = int.Parse(temp2[1]);
                        temp.MonstSize = int.Parse(temp2[2]);
                        temp.OnceCount = int.Parse(temp2[5]);
                        temp.GasDataID = int.Parse(temp2[6]);
                        // Fields 3 and 4 give the corner, and the square expands with x in the
                        // outer loop, as in GetListPuzzleS_3.
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[3]) + j;
                                point.Point_y = int.Parse(temp2[4]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        ListGrassData.Add(temp);
                    }
                }
            }
        }
        /// <summary>
        /// Reads PenData1 entries of eight fields. They follow the grass layout, except that field
        /// 1 goes to State, and Probability is added as field 7.
        /// </summary>
        public void GetListMonseData()//笼子（物件以上）
        {
            ListMouseData.Clear();
            if (ListMouseData.Count == 0)
            {
                string[] linestr = PenData1.Split('|');
                for (byte i = 0; i < linestr.Length; i++)
                {
                    string[] temp2 = linestr[i].Split(',');
                    MouseDataModel temp = new MouseDataModel();
                    // Entries without a comma are skipped; entries with commas need all eight
                    // fields.
                    if (temp2.Length > 1)
                    {
                        temp.Monster = int.Parse(temp2[0]);
                        temp.State = int.Parse(temp2[1]);
                        temp.MonstSize = int.Parse(temp2[2]);
                        temp.OnceCount = int.Parse(temp2[5]);
                        temp.GasDataID = int.Parse(temp2[6]);
                        temp.Probability = int.Parse(temp2[7]);
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[3]) + j;
                                point.Point_y = int.Parse(temp2[4]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        ListMouseData.Add(temp);
                    }
                }
            }
        }
        /// <summary>
        /// Entries reuse the grass layout but read only the monster (field 0), the size (field 2)
        /// and the corner (fields 3 and 4). Field 1 is not read, yet at least five fields are
        /// required.
        /// </summary>
        public void GetListYanJiaTimesData()// 咽价格类型怪物类型
        {
            ListYanJiaTimesData.Clear();
            if (ListYanJiaTimesData.Count == 0)
            {
                string[] linestr = YanJiaTimes1.Split('|');
                for (byte i = 0; i < linestr.Length; i++)
                {
                    string[] temp2 = linestr[i].Split(',');
                    YanJiaTimesDataModel temp = new YanJiaTimesDataModel();
                    // Entries without a comma are skipped.
                    if (temp2.Length > 1)
                    {
                        temp.Monster = int.Parse(temp2[0]);
                        temp.MonstSize = int.Parse(temp2[2]);
                        for (int j = 0; j < int.Parse(temp2[2]); j++)
                        {
                            for (int m = 0; m < int.Parse(temp2[2]); m++)
                            {
                                Point point = new Point();
                                point.Point_x = int.Parse(temp2[3]) + j;
                                point.Point_y = int.Parse(temp2[4]) + m;
                                temp.ListPoint.Add(point);
                            }
                        }
                        ListYanJiaTimesData.Add(temp);
                    }
                }
            }
        }
        /// <summary>
        /// Turns the three numbered mode sets into three GameMode objects, in order. The enum casts
        /// accept any int, so numbers outside the enums pass through unchanged.
        /// </summary>
        public void GetListGameModeName()
        {
            if (ListGameModeName.Count == 0)
            {
                GameMode Gm = new GameMode();
                Gm.BattleType = (FendaFen.LimiteType)GameModeName1;
                Gm.GameType = (FendaFen.ClearanceType)GameType1;
                Gm.NeedNum = ModeData1;
                ListGameModeName.Add(Gm);

                GameMode Gm2 = new GameMode();
                Gm2.BattleType = (FendaFen.LimiteType)GameModeName2;
                Gm2.GameType = (FendaFen.ClearanceType)GameType2;
                Gm2.NeedNum = ModeData2;
                ListGameModeName.Add(Gm2);

                GameMode Gm3 = new GameMode();
                Gm3.BattleType = (FendaFen.LimiteType)GameModeName3;
                Gm3.GameType = (FendaFen.ClearanceType)GameType3;
                Gm3.NeedNum = ModeData3;
                ListGameModeName.Add(Gm3);
            }
        }
        /// <summary>
        /// Splits ScoreTargets on commas only. Example: "100,200,300" gives [100,200,300]; an empty
        /// column throws from int.Parse.
        /// </summary>
        public void GetListScoreTargets()
        {
            if (ListScoreTargets.Count == 0)
            {
                string sttr = ScoreTargets;
                string[] linestr = sttr.Split(',');
                for (int i = 0; i < linestr.Length; i++)
                {
                    ListScoreTargets.Add(int.Parse(linestr[i]));
                }
            }
        }
    }
    //活动表-----------------------------结束
    //通用表-----------------------------开始
    public class CommonItem
    {
        public int ID;
        public int TypeVstiableValue;
        public string Desc = string.Empty;
    }
    //通用表-----------------------------结束
    //技能表-----------------------------开始
    public class BaseSkillItem
    {
        public int ID;
        public string Name = string.Empty;
        public string Screen = string.Empty;
        public string Sani = string.Empty;
        public int SdType;
        public int CostJ;
        public int NumType;
        public int GsType1;
        public double Data1;
        public double Data2;
        public double Data3;
        public List<double> Listdata = new List<double>();
        public string Info = string.Empty;
        public void ModelData()
        {
            GetListDataLine();
        }
        /// <summary>
        /// Copies Data1, Data2 and Data3 to indexes 0, 1 and 2 of Listdata, once.
        /// </summary>
        public void GetListDataLine()
        {
            if (Listdata.Count == 0)
            {
                Listdata.Add(Data1);
                Listdata.Add(Data2);
                Listdata.Add(Data3);
            }
        }
    }
    //技能表-----------------------------结束
    //基础地图--------------------开始
    public class BaseBoardItem
    {
        public int ID;
        public string TileMapData = string.Empty;
        public List<string> ListMapDataLine = new List<string>();
        public void ModelData()
        {
            GetListMapDataLine();
        }
        /// <summary>
        /// Splits TileMapData on commas and keeps the pieces as strings, so nothing here is parsed
        /// as a number. An empty column still yields one empty entry.
        /// </summary>
        public void GetListMapDataLine()
        {
            if (ListMapDataLine.Count == 0)
            {
                string str = TileMapData;
                string[] Strlist = str.Split(',');
                for (int i = 0; i < Strlist.Length; i++)
                {
                    ListMapDataLine.Add(Strlist[i]);
                }
            }
        }

    }
    //基础地图--------------------结束
    //怪物--------------------开始
    public class BaseMonsterItem
    {
        public int ID;
        public int Life;
        public int MonDef;
        public int MonDie;
        public string MonsterName = string.Empty;
        public string ResName = string.Empty;
        public string Trait = string.Empty;
        public string Binfo = string.Empty;
        public string Bicon = string.Empty;
        public string MSkill1 = string.Empty;
        public string SkillCD1 = string.Empty;
        public string SwhC = string.Empty;
    }
    //怪物--------------------结束
    //草地--------------------开始
    public class SoulGrassItem
    {
        public int ID;
        public int GrassSize;
        public int GrassLife;
        public string GrassName = string.Empty;
        public string GrassResName = string.Empty;
        public string Grassinfo = string.Empty;
        public string GrassIcon = string.Empty;
    }
    //草地--------------------结束
    //怪物技能组--------------------开始
    public class MonsterSkillGroupItem
    {
        public int ID;
        public string Skill;
    }
    //怪物技能组--------------------结束
    //BosAI表--------------------开始
    public class BossAIItem
    {
        public int ID;
        public int Condition;
        public int CData;
        public string TData1;
        public int Repeat;
        public string TData2;
        public int Type;
    }
    //BosAI表--------------------结束
    //砬价大赛表--------------------开始
    public class YanJItem
    {
        public int ID;
        public int YanJiaTimes1;
        public int level;
        public string Name = string.Empty;
        public string JgImage = string.Empty;
        public string JgMusic = string.Empty;
        public string JGinfo = string.Empty;
        public string JGicon = string.Empty;
        public string Gonglue1 = string.Empty;
        public string Gonglue2 = string.Empty;
        public string Gonglue3 = string.Empty;
        public string JGtalk = string.Empty;
        public string Desc = string.Empty;
    }
    //砬价大赛表--------------------结束
    //英雄表--------------------开始
    public class BaseHeroItem
    {
        public int ID;
        public int SameID;
        public int Quality;
        public int Star;
        public string Hname = string.Empty;
        public string HeroInfo = string.Empty;
        public string HeadP = string.Empty;
        public string Image = string.Empty;
        public string HollowImage = string.Empty;
        public int BaseD;
        public int BaseL;
        public int BaseS;
        public int BaseH;
        public int GrowD;
        public int GrowDX;
        public int GrowL;
        public int GrowLX;
        public int GrowS;
        public int GrowSX;
        public int GrowH;
        public int GrowHX;

        //中文解释，技能ID列表，在技能表中的ID
        public List<int> ListSkillID = new List<int>();
        public string BaseSk = string.Empty;

        public int Equip1;
        public int Equip2;
        public int Equip3;
        public int Equip4;

        public int OpenLv1;
        public int OpenLv2;
        public int OpenLv3;
        public int OpenLv4;


        /// <summary>
        /// Filled from OpenLv by GetListOpenDataLine.
        /// </summary>
        public List<int> ListOpLv = new List<int>();
        public string OpenLv = string.Empty;
        public string OpenLvT = string.Empty;

        public int IsOpen;
        public int HaveExp;

        public List<int> ListEquip = new List<int>();

        /// <summary>
        /// Runs the hero row's three list builders; each one fills its list only while that list is
        /// empty.
        /// </summary>
        public void ModelData()
        {
            GetListSkillDataLine();
            GetListOpenDataLine();
            GetListEquipLine();
        }

        /// <summary>
        /// BaseSk holds comma-separated skill IDs, stored in order; an empty value throws from
        /// int.Parse.
        /// </summary>
        public void GetListSkillDataLine()
        {
            if (ListSkillID.Count == 0)
            {
                string str = BaseSk;
                string[] Strlist = str.Split(',');
                for (int i = 0; i < Strlist.Length; i++)
                {
                    ListSkillID.Add(int.Parse(Strlist[i]));
                }
            }
        }

        /// <summary>
        /// OpenLv becomes ListOpLv in the same way, with its numbers kept in order.
        /// </summary>
        public void GetListOpenDataLine()
        {
            if (ListOpLv.Count == 0)
            {
                string str = OpenLv;
                string[] Strlist = str.Split(',');
                for (int i = 0; i < Strlist.Length; i++)
                {
                    ListOpLv.Add(int.Parse(Strlist[i]));
                }
            }
        }

        /// <summary>
        /// Equip1 to Equip4 go to indexes 0 to 3.
        /// </summary>
        public void GetListEquipLine()
        {
            if (ListEquip.Count == 0)
            {
                ListEquip.Add(Equip1);
                ListEquip.Add(Equip2);
                ListEquip.Add(Equip3);
                ListEquip.Add(Equip4);
            }
        }

    }
    //英雄表--------------------结束
    //经验表--------------------开始
    public class LvItem
    {
        public int ID;
        public int NeedExp;
        public int NextExp;
    }
    //经验表--------------------结束
    //通关条件表--------------------开始
    public class VictoryReqItem
    {
        public int ID;
        public string VictoryReqData = string.Empty;

        public List<ChessTypeData> ListChessTypeData = new List<ChessTypeData>();

        public void ModelData()
        {
            GetListChessTypeData();
        }
        /// <summary>
        /// Parses ';'-separated 'item,packed,need' entries into victory conditions. Example:
        /// "1,42,10" gives TypeItem 1, ChessType 4, NumType 2 and NeedCount 10.
        /// </summary>
        public void GetListChessTypeData()
        {
            // Clearing first rebuilds the list on every call, which also resets each HaveCount to
            // 0.
            ListChessTypeData.Clear();
            if (ListChessTypeData.Count == 0)
            {
                string str = VictoryReqData;
                string[] linestr = str.Split(';');
                for (byte i = 0; i < linestr.Length; i++)
                {
                    ChessTypeData temp = new ChessTypeData();
                    string[] temp2 = linestr[i].Split(',');
                    temp.TypeItem = (FendaFen.GetTypeItem)(int.Parse(temp2[0]));
                    // The middle number uses the same tens-and-units packing as GiftsDrop in the
                    // activity table.
                    temp.ChessTypeOrCount = (FendaFen.NumType)(int.Parse(temp2[1]) % 10);
                    temp.ChessType = (FendaFen.ChessType)(int.Parse(temp2[1]) / 10);
                    temp.NeedCount = int.Parse(temp2[2]);
                    temp.HaveCount = 0;
                    ListChessTypeData.Add(temp);
                }
            }
        }
    }
    //通关条件表--------------------结束
    //关卡表--------------------开始
    public class ChapterItem
    {
        public int ID;
        public string ActTag = string.Empty;
        public int BgmX;
        public int Night;
        /// <summary>
        /// Filled from Position by GetVecPosition.
        /// </summary>
        public UnityEngine.Vector2 VecPosition = new UnityEngine.Vector2();
        public string Position = string.Empty;
        public List<int> ListSubMission = new List<int>();
        public string PointId = string.Empty;
        public string Image = string.Empty;
        public string SceneImage = string.Empty;
        public string Name = string.Empty;
        public string FightBgImage = string.Empty;
        public void ModelData()
        {
            GetVecPosition();
            GetListSubMission();
        }
        /// <summary>
        /// Reads 'x,y' from Position into VecPosition. With no empty-list guard, each call
        /// overwrites both coordinates. Because VecPosition is a field of struct type, setting .x
        /// and .y changes it in place. Example: "120,-40" gives (120, -40).
        /// </summary>
        public void GetVecPosition()
        {
            string a = Position;
            string[] B = a.Split(',');
            VecPosition.x = int.Parse(B[0]);
            VecPosition.y = int.Parse(B[1]);
        }
        /// <summary>
        /// The comma-separated numbers of PointId, kept in order.
        /// </summary>
        public void GetListSubMission()
        {
            if (ListSubMission.Count == 0)
            {
                string str = PointId;
                string[] linestr = str.Split(',');
                for (int i = 0; i < linestr.Length; i++)
                {
                    ListSubMission.Add(int.Parse(linestr[i]));
                }
            }
        }
    }
    //关卡表--------------------结束
    //连击表--------------------开始
    public class DoubleHitItem
    {
        public int ID;
        public int Value;
    }
    //连击表--------------------结束
    //怪物技能表--------------------开始
    public class MSkillItem
    {
        public int ID;
        public string Name;
        public string Dec;
        public string Target;
        public string Num;
        public string Effect;
        public string ChessLv;
        public string ChessColor;
        //Buff类技能有此项
        public string BuffId;
        public string Round;
        //FileObj类技能有此项
        public string Obstacle;
        public string Level;
    }
    //怪物技能表--------------------结束

    //怪物技能Buff表--------------------开始
    public class MSkillBuff
    {
        public int ID;
        public string Name;
        public string Icon;
        public int Type;
        public int NumType;
        public int Data;
    }
    //怪物技能Buff表--------------------结束
    //英雄技能表--------------------开始
    public class HeroSkillItem
    {
        public int ID;
        public int Consume;
        public int Cpst;
        public int Prob;

        public int MotSki1;
        public int MotSki2;

        public string Name;
        public string SkillTxt;
        public string Sani;
        public string Screen;
        //条件
        public string Condition;
        //条件数据
        public string CdtData;
        //对象，目标
        public string Obj;
        //范围
        public string Range;
        //效果
        public string Effect;
        //运算类型
        public string MathType;
        //数据1类型
        public string Data1Type;
        public string Data1;
        //数据2类型
        public string Data2Type;
        public string Data2;
        //数据3类型
        public string Data3Type;
        public string Data3;
        //说明
        public string Txt;
    }
    //英雄技能表--------------------结束
    //VIP--------------------开始
    public class VIPItem
    {
        public int ID;
        public int VIP0;
        public int VIP1;
        public int VIP2;
        public int VIP3;
        public int VIP4;
        public int VIP5;
        public int VIP6;
        public int VIP7;
        public int VIP8;
        public int VIP9;
        public int VIP10;
        public int VIP11;
        public int VIP12;
        public int VIP13;
        public int VIP14;
        public int VIP15;
        public string Txt;

        public List<int> ListVip = new List<int>();
        /// <summary>
        /// Index n of ListVip holds VIPn, 16 entries in all; calling this again once the list is
        /// filled adds nothing.
        /// </summary>
        public void Init()
        {
            if (ListVip == null || ListVip.Count == 0)
            {
                ListVip.Add(VIP0);
                ListVip.Add(VIP1);
                ListVip.Add(VIP2);
                ListVip.Add(VIP3);
                ListVip.Add(VIP4);
                ListVip.Add(VIP5);
                ListVip.Add(VIP6);
                ListVip.Add(VIP7);
                ListVip.Add(VIP8);
                ListVip.Add(VIP9);
                ListVip.Add(VIP10);
                ListVip.Add(VIP11);
                ListVip.Add(VIP12);
                ListVip.Add(VIP13);
                ListVip.Add(VIP14);
                ListVip.Add(VIP15);
            }
        }
    }
    //VIP--------------------结束
    //新手引导目录--------------------开始
    public class GuideCatalogItem
    {
        public int id;
        public int TriggerType;
        public string Value1;
        public string GuideGroup;
        public int Network;
        public int Key;
    }
    //新手引导目录--------------------结束
    //系统资源--------------------开始
    public class SystemItem
    {
        public int ID;
        public string Txt;
    }
    //系统资源--------------------结束
    //新手引导明细--------------------开始
    public class GuideDetailsItem
    {
        public int id;
        public string FraContent;
        public int DisplaySkip;
    }
    //新手引导明细--------------------结束
    //设置--------------------开始
    [System.Serializable]
    public class Setting
    {
        /// <summary>
        /// With no values given, all three flags start on.
        /// </summary>
        public Setting()
        {
            sound = true;
            music = true;
            clock = true;
        }
        public Setting(bool s, bool m, bool c)
        {
            sound = s;
            music = m;
            clock = c;
        }
        public bool sound { get; set; }
        public bool music { get; set; }
        public bool clock { get; set; }
    }
    /// <summary>
    /// gettypeitem starts as TypeSecond unless it is set.
    /// </summary>
    public class ChessDataDes
    {
        public int Count;
        public FendaFen.NumType numtype;
        public FendaFen.ChessType chesstype;
        public FendaFen.GetTypeItem gettypeitem = FendaFen.GetTypeItem.TypeSecond;
    }
    /// <summary>
    /// Same shape as ChessDataDes, without Count.
    /// </summary>
    public class ChessData
    {
        public FendaFen.NumType numtype;
        public FendaFen.ChessType chesstype;
        public FendaFen.GetTypeItem gettypeitem = FendaFen.GetTypeItem.TypeSecond;
    }
    //设置--------------------结束
}
