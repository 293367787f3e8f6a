/*
 * Spawn point for one board cell. While gravity updating is on, it loops over two coroutines. The
 * first waits until the grid cell at boardPosition is empty and spawns a falling piece there. The
 * second tracks that piece until it drops below the spawn height, and then the cycle repeats.
 * Setting GravityUpdateEnabled starts or stops this loop and sets IsHaveAct to match.
 */
using UnityEngine;
using System.Collections;
using FendaFen;
using Framework.Manager;

namespace FendaFen
{
    public class ChessAccessPathSlot : MonoBehaviour
    {
        public Point boardPosition = new Point();
        public ChessDropPos ChessDropPath;//掉落路径
        public ChessPiecesSlot ChessPos;//路径生成的棋子
        public bool IsHaveAct = false;//附近是否有棋子会下落
        [SerializeField]
        private bool gravityUpdateEnabled = true;

		/// <summary>
		/// The setter starts and stops PathUpdateGravity by its string name. StopCoroutine by name
		/// only stops coroutines that were started by name, so both calls must use the string form.
		/// </summary>
		public bool GravityUpdateEnabled
        {
            get
            {
                return gravityUpdateEnabled;
            }
            set
            {
                gravityUpdateEnabled = value;
				if (value)
                {
					IsHaveAct = true;
					StopCoroutine ("PathUpdateGravity");
					StartCoroutine ("PathUpdateGravity");
				}else
                {
					IsHaveAct = false;
					StopCoroutine ("PathUpdateGravity");
				}
            }
        }

        /// <summary>
        /// 路径更新方向
        /// </summary>
        /// <returns>The gravity.</returns>
		public IEnumerator PathUpdateGravity()
        {
		    while (GravityUpdateEnabled) {
				// While the component is disabled, the loop idles one frame at a time and does not
				// check the grid.
				if (!enabled) {
					yield return null;
					continue;
				}
               yield return StartCoroutine (PassiveGravityChecker ());
				     yield return StartCoroutine (ActiveGravityChecker ());
			}
		}

        /// <summary>
        /// 被动触发更新方向
        /// </summary>
        /// <returns>The gravity checker.</returns>
        protected IEnumerator PassiveGravityChecker()
        {
			int x = boardPosition.Point_x;
			int y = boardPosition.Point_y;

		    while (GravityUpdateEnabled){
				if (!enabled) {
					yield return null;
					continue;
				}

				// A piece is spawned only when the grid exists and this cell is empty. The
				// remembered piece is forgotten once its local y drops below (y-4)*78+10; for y =
				// 5 that is 88.
				if (MainGameManager.ChessPiecesSpawner.ChessGribScript != null&&MainGameManager.ChessPiecesSpawner.ChessGribScript [x, y] == null)
				{
				    if (ChessPos!=null)
				    {
					    if(ChessPos.cachedTransform.localPosition.y<(y-4)*78+10)
					    {
						    ChessPos=null;
					    }
				    }
				    if (ChessPos==null)
				    {
						// The new piece is started and set falling directly. The break ends the
						// passive check, so PathUpdateGravity moves on to ActiveGravityChecker.
						ChessPiecesSlot chess = MainGameManager.ChessPiecesSpawner.ChessInstantiate(x,y).GetComponent<ChessPiecesSlot>();
                        ChessPos = chess;
                        ChessPos.GravityUpdateEnabled = true;
                        ChessPos.Start();
                        ChessPos.FallAnimation();
                        break;
	                }
                }
				yield return null;
			}
        }

        /// <summary>
        /// 激活更新方向
        /// </summary>
        /// <returns>The gravity checker.</returns>
        protected IEnumerator ActiveGravityChecker()
        {
			while (GravityUpdateEnabled) {
			    if (ChessPos!=null)
			    {
				    // This check uses <= where the passive one uses <, so a piece resting exactly
				    // at the threshold is released here. The coroutine ends when the piece passes
				    // the threshold or is already null, handing control back to PathUpdateGravity.
				    if(ChessPos.cachedTransform.localPosition.y<=(boardPosition.Point_y-4)*78+10)
				    {
					    ChessPos=null;
					    break;
				    }
			    }
			    if (ChessPos==null)
			    {
			        break;
			    }

				yield return null;
			}
        }


        public void SetChessDropPath(ChessDropPos Pos)
        {
            ChessDropPath = Pos;
           
        }
    }
}
