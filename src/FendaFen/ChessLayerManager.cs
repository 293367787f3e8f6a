/*
 * Classifies a cell data code by its tens digit, read as a ChessType, and tests it against four
 * obstacle kinds. The first two methods return the same test. IsObstacleOrStatic also accepts a
 * locked piece at (x, y).
 */
using UnityEngine;

namespace FendaFen {
    public class ChessLayerManager
    {

        public bool IsObstacleMonstOrYanJ(int S_Data)
        {
            // Integer division drops the units digit, so codes 50 to 59 all map to ChessType value
            // 5.
            ChessType DType = (ChessType)(S_Data / 10);
            return DType == ChessType.ObstacleMonst || DType == ChessType.ObstacleYanJ || DType == ChessType.ObstacleGrass || DType == ChessType.ObstacleMouse;
        }

        public bool IsObstacle(int S_Data)
        {
            ChessType DType = (ChessType)(S_Data / 10);
            return DType == ChessType.ObstacleMonst || DType == ChessType.ObstacleYanJ || DType == ChessType.ObstacleGrass || DType == ChessType.ObstacleMouse;
        }

        public bool IsObstacleOrStatic(int S_Data, int x, int y)
        {
            ChessType DType = (ChessType)(S_Data / 10);
            // x and y must lie inside the piece grid; an empty cell never counts as static.
            return DType == ChessType.ObstacleMonst || DType == ChessType.ObstacleYanJ || DType == ChessType.ObstacleGrass || DType == ChessType.ObstacleMouse || (MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y] != null && MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y].IsLock);
        }
    }
}
