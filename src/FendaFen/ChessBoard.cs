/*
 * Serializable data for one board cell: a remaining count, its grid position and an effect type
 * number.
 */
using UnityEngine;

namespace FendaFen
{
    [System.Serializable]
    public class ChessBoard  {
        public int Count = 0;
        public Vector2 CellPosition;
        public int EffectType = 0;
    }
}
