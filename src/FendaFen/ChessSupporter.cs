using System.Collections.Generic;
using UnityEngine;

namespace FendaFen
{
    /// <summary>
    /// The idle hint (a move shown after HINT_TIME seconds without activity) and the check for a
    /// move left on the board.
    /// </summary>
    public class ChessSupporter
    {
        private const float HINT_TIME = 5f;

        /// <summary>
        /// True while the last check found no move left; a rejected swap then plays no bounce.
        /// </summary>
        public bool isNomove;

        private List<ChessPiecesSlot> m_ListHint = new List<ChessPiecesSlot>();
        private float m_fLastTime;

        public void InitResources()
        {
            m_ListHint.Clear();
            m_fLastTime = Time.time;
        }

        /// <summary>
        /// Activity on the board: the idle time starts again.
        /// </summary>
        public void RefreshTime()
        {
            StopSuggestionAnim();
        }

        public void StopSuggestionAnim()
        {
            foreach (ChessPiecesSlot slot in m_ListHint)
            {
                if (slot != null)
                {
                    slot.JewelStopSuggesttion();
                }
            }
            m_ListHint.Clear();
            m_fLastTime = Time.time;
        }

        /// <summary>
        /// Despite its name, true when at least one move exists: ChessPiecesController reshuffles
        /// the board when this is false.
        /// </summary>
        public bool isNoMoreMove()
        {
            bool found = FindMove(null);
            isNomove = !found;
            return found;
        }

        public void Update()
        {
            BattleManager battle = MainGameManager.BattleMgr;
            if (!battle.IsBegin || battle.mbIsClearan || MainGameManager.ChessPiecesSpawner.ChessGribScript == null)
            {
                return;
            }
            if (!battle.IsConvered())
            {
                if (m_ListHint.Count > 0)
                {
                    StopSuggestionAnim();
                }
                m_fLastTime = Time.time;
                return;
            }
            if (m_ListHint.Count == 0 && Time.time - m_fLastTime >= HINT_TIME)
            {
                List<ChessPiecesSlot> line = new List<ChessPiecesSlot>();
                isNomove = !FindMove(line);
                m_fLastTime = Time.time;
                foreach (ChessPiecesSlot slot in line)
                {
                    slot.JewelSuggesttion();
                    m_ListHint.Add(slot);
                }
            }
        }

        /// <summary>
        /// Looks for a swap of two neighbours that is a move; line gets its pieces.
        /// </summary>
        private bool FindMove(List<ChessPiecesSlot> line)
        {
            ChessPiecesSlot[,] grid = MainGameManager.ChessPiecesSpawner.ChessGribScript;
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    if ((x < 8 && MainGameManager.ChessController.IsMove(grid[x, y], grid[x + 1, y], line))
                        || (y < 8 && MainGameManager.ChessController.IsMove(grid[x, y], grid[x, y + 1], line)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
