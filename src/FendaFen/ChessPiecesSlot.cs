/*
 * Drives one piece of a 9 by 9 match-three board: its fall under gravity, its match tests along
 * rows and columns, its destruction with any power effect, its cage or mouse overlays, and its
 * conversion into other piece types. Board state is shared through MainGameManager.
 * ChessGribScript holds the piece in each [x, y] cell, with y counting down toward 0.
 * PlayinfoSpawner.ChessAccessCellSlot marks the cells a piece may enter, and mListMapScecond holds
 * the map codes of the current sub-mission. While gravity is on, a coroutine waits for a reason to
 * fall, then moves the piece cell by cell until it lands; landing clears isMove, which runs the
 * match test and queues matched pieces with ClearChessPiecesSlotListManager. A destroyed piece is
 * flagged at once, its grid cell is emptied 0.3 seconds later, and DropChess on the pieces
 * controller is called so other pieces can fall in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Manager;
using Framework.Utils;
namespace FendaFen
{
    /// <summary>
    /// Board cells map to local pixel positions as ((x - 4) * 78, (y - 4) * 78), so cell (4, 4)
    /// sits at the origin and cell (0, 8) at (-312, 312); every destination and effect position in
    /// this class is built that way.
    /// </summary>
    public class ChessPiecesSlot : AbstractChessSlot
    {
        /// <summary>
        /// Lead time subtracted in WaitTimeRet, so the raised draw depth is dropped 0.2 seconds
        /// before the move tween ends.
        /// </summary>
        private const float DELAY = 0.2f;
        /// <summary>
        /// Backing field of isMove; WaitTime writes it directly to clear it without running the
        /// setter's bounce and match logic.
        /// </summary>
        public bool misMove = false;    //是否上下移动
        /// <summary>
        /// Looked up in Start together with m_ChessMianju; it may stay null, which FallAnimation
        /// and Bounce check for.
        /// </summary>
        public AnimationController m_AnimationCtr;
        public ChessMianju m_ChessMianju;
        /// <summary>
        /// Overlay on this piece; CAGE and MOUSE are set by ChessEff and cleared back to NONE by
        /// DeleteEff once the last layer goes.
        /// </summary>
        public ThirdChessType mThirdChessType = ThirdChessType.NONE;
        /// <summary>
        /// The overlay object that ChessEff parents to this piece and DeleteEff destroys.
        /// </summary>
        public GameObject EffObj;
        /// <summary>
        /// Overlay layers left; each DeleteEff removes one, and only a removal at 1 unlocks the
        /// piece.
        /// </summary>
        public int mThirdChessLayer = 1;
        /// <summary>
        /// Set once the gravity coroutine has been started through GravityUpdateEnabled, so setting
        /// the property to true again does not start a second one.
        /// </summary>
        public bool IsHaveAct = false;
        /// <summary>
        /// Size of this piece's match set, written by IsRuleChecker, IsRuleCheckerThird and
        /// SetPriority, with 0 meaning no match.
        /// </summary>
        public int Priority;
        /// <summary>
        /// Set by SkillDestroyChess and reset to false on a piece spawned by SkillChangeCheType.
        /// </summary>
        public bool IsChangeType = false;
        /// <summary>
        /// When true, _Destroy skips the delayed drop request and the delayed grid cleanup for this
        /// piece.
        /// </summary>
        public bool IsGanel_PowMag = false;
        /// <summary>
        /// Picks the reward list ChangeChess draws from when this piece is a gift box;
        /// SkillChangeCheType sets it on a newly spawned box.
        /// </summary>
        public SpecialGeneralBoxState SpecialBoxState;
        /// <summary>
        /// Chooses the speed curve in UpdateTilePhysics: true multiplies the speed every frame,
        /// false adds acceleration up to maxVel.
        /// </summary>
        public bool IsConstantSpeed = true;
        //是否持续下落
        [SerializeField]
        bool gravityUpdateEnabled = true;
        /// <summary>
        /// Puts an overlay on the piece. The effect object becomes a child at the piece's origin
        /// with unit scale. The piece is locked, so the passive gravity check and RuleChecker skip
        /// it, and its collider is disabled. A cage always has one layer and leaves a normal piece
        /// linkable in matches; a mouse keeps the layer count passed in and makes the piece
        /// unlinkable.
        /// </summary>
        public void ChessEff(ThirdChessType thirdchesstype, int Layer, GameObject Obj)
        {
            EffObj = Obj;
            EffObj.transform.parent = gameObject.transform;
            EffObj.transform.localPosition = Vector3.zero;
            EffObj.transform.localScale = Vector3.one;
            IsLock = true;
            mThirdChessType = thirdchesstype;
            GetComponent<Collider>().enabled = false;
            if (thirdchesstype == ThirdChessType.CAGE)
            {
                if (ChessTypeFunc == ChessSelectType.CHESSPIECES)
                {
                    IsCanLinkXC = true;
                }
                mThirdChessLayer = 1;
            }
            else if (thirdchesstype == ThirdChessType.MOUSE)
            {
                IsCanLinkXC = false;
                mThirdChessLayer = Layer;
            }
        }
        /// <summary>
        /// Turning gravity on starts the UpdateGravity coroutine only when IsHaveAct shows none was
        /// started. Turning it off clears IsHaveAct. The gravity loops test this flag at the top of
        /// each pass and exit once it is false.
        /// </summary>
        public bool GravityUpdateEnabled
        {
            get { return gravityUpdateEnabled; }
            set
            {
                gravityUpdateEnabled = value;
                if (value)
                {
                    if (!IsHaveAct)
                    {
                        IsHaveAct = true;
                        StopCoroutine(this.UpdateGravity());
                        StartCoroutine(this.UpdateGravity());
                    }

                }
                else
                {
                    IsHaveAct = false;
                    StopCoroutine(this.UpdateGravity());
                }
            }
        }
        /// <summary>
        /// The side effects run only when the value actually changes. Starting to move plays the
        /// fall animation. Stopping runs IsRuleChecker, which queues a match, and the piece bounces
        /// only when nothing matched. A collectable piece (GETCHESSITEM) not yet flagged for
        /// destruction also checks, on either change, whether it now sits on a pickup cell.
        /// </summary>
        public bool isMove
        {
            get { return misMove; }
            set
            {
                bool flag = misMove;
                misMove = value;
                if (misMove != flag)
                {
                    if (value)
                    {
                        FallAnimation();
                    }
                    else
                    {
                        if (!IsRuleChecker())
                        {
                            Bounce();
                        }
                    }
                    if (ChessTypeFunc == ChessSelectType.GETCHESSITEM && !IsNeedDes)
                    {
                        GetChessDrop();
                    }
                }
            }
        }
        public override void Start()
        {
            base.Start();
            m_AnimationCtr = gameObject.GetComponent<AnimationController>();
            m_ChessMianju = gameObject.GetComponent<ChessMianju>();
        }
        /// <summary>
        /// Destroys the piece or only strips its overlay. A caged or mouse-held piece is first
        /// counted in StatisticalChessData. When BattleMgr.mbIsClearan is set, the overlay is
        /// removed and a normal board piece is destroyed too; otherwise only the overlay loses a
        /// layer. Without an overlay, only normal pieces (CHESSPIECES) are destroyed and other
        /// kinds pass through untouched.
        /// </summary>
        public override void mDestroy(bool bIsPowerDestroy = true)
        {
            if (mThirdChessType == ThirdChessType.CAGE || mThirdChessType == ThirdChessType.MOUSE)
            {
                if (mThirdChessType == ThirdChessType.CAGE)
                {
                    StatisticalChessData.Instance.AddCage(1);
                }
                else
                {
                    StatisticalChessData.Instance.AddMouse(1);
                }
                if (MainGameManager.BattleMgr.mbIsClearan)
                {
                    RemoveEff();
                    if (ChessTypeFunc == ChessSelectType.CHESSPIECES)
                    {
                        _Destroy(bIsPowerDestroy);        //普通的棋盘棋子
                    }                    
                }
                else
                {
                    RemoveEff();
                }
            }
            else if (ChessTypeFunc == ChessSelectType.CHESSPIECES)
            {
                _Destroy(bIsPowerDestroy);        //普通的棋盘棋子
            }
        }
        /// <summary>
        /// Reacts only when a mouse overlay meets a destruction with bIsPowerDestroy false; every
        /// other case does nothing here.
        /// </summary>
        public override void BattleBoardSlot(bool bIsPowerDestroy)
        {
            if (mThirdChessType == ThirdChessType.MOUSE && bIsPowerDestroy == false)
            {
                mDestroy(true);
            }
        }
        /// <summary>
        /// Unlocks the piece and lets it link again only when this is the last layer, because
        /// mThirdChessLayer is read before DeleteEff decrements it. For example, a mouse with 3
        /// layers stays locked after the call and keeps 2. Once the piece settles, it is checked
        /// for a match.
        /// </summary>
        public override void RemoveEff()
        {
            if (mThirdChessLayer == 1)
            {
                IsLock = false;
                if (mThirdChessLayer <= 1 && ChessTypeFunc == ChessSelectType.CHESSPIECES)
                {
                    IsCanLinkXC = true;
                }
            }            
            DeleteEff();
            // Runs through the GameManager's coroutine host rather than through this component.
            Framework.Manager.GameManager.MyStartCoroutine(WaitTime());
        }
        /// <summary>
        /// Waits 0.3 seconds, then polls every 0.1 seconds while the piece is still moving, giving
        /// up after 20 polls, which is at most 2 more seconds. misMove is then forced false without
        /// the setter, and a match found by IsRuleCheckerThird triggers a board drop.
        /// </summary>
        IEnumerator WaitTime()
        {
             yield return new WaitForSeconds(0.3f);
            int i = 0;
            while (misMove && i < 20)
            {       
                i++; 
                Debug.LogError("嘻嘻 等待稳定中...");
                yield return new WaitForSeconds(0.1f);
            }
            misMove = false;
            if (IsRuleCheckerThird())
            {
                MainGameManager.ChessPiecesController.DropChess();
            }          
        }
        //删除牢笼
        public void DeleteEff()
        {
            // Plays the crash effect that matches the current overlay at the piece's cell.
            if (mThirdChessType == ThirdChessType.CAGE)
            {
                MainGameManager.ChessEffectSpawner.CageCrash(Chess.JewelPosition);               
            }
            else if (mThirdChessType == ThirdChessType.MOUSE)
            {
                MainGameManager.ChessEffectSpawner.MouseCrash(Chess.JewelPosition);
            }
            // At the last layer the overlay is cleared, the collider comes back, and the access
            // paths are rebuilt from the current sub-mission map (SubMissIndex is 1-based, hence
            // the - 1). With more layers left, only the count drops.
            if (mThirdChessLayer <= 1)
            {

                if (ChessTypeFunc == ChessSelectType.CHESSPIECES)
                {
                    IsCanLinkXC = true;
                }
                mThirdChessType = ThirdChessType.NONE;
                GetComponent<Collider>().enabled = true;
                MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            }
            else
            {
                mThirdChessLayer--;
            }
            // The old effect object is destroyed in both cases, and the mouse check below can
            // replace it.
            Destroy(EffObj);
            // A mouse with layers left gets a fresh effect whose code is 20 plus the remaining
            // count, so a mouse going from 3 to 2 layers is respawned with code 22.
            if (mThirdChessType == ThirdChessType.MOUSE && mThirdChessLayer >= 1)
            {
                MainGameManager.ChessPiecesSpawner.CreatChessEff(this, 20 + mThirdChessLayer, null);   //  轮子层数增加
                return;
            }

        }
        //破坏3层冻结
        public void DesEff()
        {
            // Acts only on a cage and only while mbIsClearan is false: one layer is removed and
            // sound 123 plays. Mouse overlays and every other case are ignored.
            if (!MainGameManager.BattleMgr.mbIsClearan && mThirdChessType == ThirdChessType.CAGE)
            {
                RemoveEff();
                LuaHelper.GetMusicManager().Play(123);
                return;
            }
        }
        /// <summary>
        /// Alternates two phases for as long as gravity is on. PassiveGravityChecker waits until
        /// the piece should fall, then ActiveGravityChecker moves it until it lands. While the
        /// component is disabled, the loop idles one frame at a time.
        /// </summary>
        public IEnumerator UpdateGravity()
        {
            while (GravityUpdateEnabled)
            {
                if (!enabled)
                {
                    yield return null; continue;
                }
                yield return StartCoroutine(PassiveGravityChecker());
                yield return StartCoroutine(ActiveGravityChecker());
            }
        }
        /// <summary>
        /// Polls once per frame. Nothing is checked while the piece is locked or disabled, while
        /// the pieces controller reports IsMoustMove, or while this piece is already moving.
        /// </summary>
        protected IEnumerator PassiveGravityChecker()
        {
            while (GravityUpdateEnabled)
            {
                if (IsLock || !enabled) { yield return null; continue; }
                if (!MainGameManager.ChessPiecesController.IsMoustMove && !isMove)
                {
                    // Adding 0.1 before truncating guards against float drift, so a position
                    // stored as 2.9999 still maps to cell 3.
                    int x = (int)(Chess.JewelPosition.x + 0.1f);
                    int y = (int)(Chess.JewelPosition.y + 0.1f);
                    // The piece starts falling in three cases. It has drifted off its own cell's
                    // pixel spot and is not flagged for destruction. The cell below is empty and
                    // enterable. Or a diagonal cell below is empty, enterable and not a Centre
                    // drop cell, while the side neighbour above that cell is absent or locked. The
                    // x > 0 and x < 8 bounds keep the diagonal lookups inside the 9 columns.
                    if (!HasReachedBoardPieceArea() && !IsNeedDes ||
                      (
                      (y > 0 && MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y - 1] == null && MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x, y - 1] != null) ||
                      (x > 0 && y > 0 && MainGameManager.ChessPiecesSpawner.ChessGribScript[x - 1, y - 1] == null && (MainGameManager.ChessPiecesSpawner.ChessGribScript[x - 1, y] == null || MainGameManager.ChessPiecesSpawner.ChessGribScript[x - 1, y].IsLock) && (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x - 1, y - 1] != null && MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x - 1, y - 1].ChessDropPath != ChessDropPos.Centre)) ||
                      (x < 8 && y > 0 && MainGameManager.ChessPiecesSpawner.ChessGribScript[x + 1, y - 1] == null && (MainGameManager.ChessPiecesSpawner.ChessGribScript[x + 1, y] == null || MainGameManager.ChessPiecesSpawner.ChessGribScript[x + 1, y].IsLock) && (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x + 1, y - 1] != null && MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x + 1, y - 1].ChessDropPath != ChessDropPos.Centre))))
                    {
                        // Setting isMove through the property plays the fall animation; the speed
                        // gets one initialVel kick, and the loop exits so the active phase takes
                        // over.
                        isMove = true;
                        moveVel += initialVel;
                        tileMovedDiagonally = false;
                        break;
                    }
                }
                yield return null;
            }
        }
        /// <summary>
        /// Moves the piece one cell at a time until it lands. Each frame it looks for a free cell
        /// straight below, then below-left, then below-right. It claims the first one found in the
        /// grid and steps its pixel position toward it with UpdateTilePhysics.
        /// </summary>
        protected IEnumerator ActiveGravityChecker()
        {
            bool waitedForOtherTile = false;
            bool boardCoordUpdated = false;
            while (GravityUpdateEnabled)
            {
                int x = (int)Chess.JewelPosition.x;
                int y = (int)Chess.JewelPosition.y;
                if (!enabled) { yield return null; continue; }
                // By default the target is the current cell, so a piece with no free cell below
                // settles onto its own spot.
                fallDestination = new Vector3((x - 4) * 78, (y - 4) * 78, 0);
                boardCoordUpdated = false;
                waitedForOtherTile = false;
                Vector3 pos = Vector3.zero;
                bool hasReachedBoardPieceArea = HasReachedBoardPieceArea();
                // After a diagonal step the piece must reach its new cell before it may fall
                // straight again; straight falls can chain while the piece is still in flight.
                if (tileMovedDiagonally && hasReachedBoardPieceArea || !tileMovedDiagonally)
                {
                    if (y > 0)
                    {
                        ChessPiecesSlot test = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y - 1];
                        if (y > 0 && test == null && MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x, y - 1] != null)
                        {
                            pos = new Vector3(0, -1, 0);
                            boardCoordUpdated = true;
                            tileMovedDiagonally = false;
                            IsHaveMove = true;
                        }
                        else if (y > 0 && test != null && test.isMove && HasTileInArea(test))
                        {
                            // When the cell below holds a piece that is itself falling and within
                            // 1 unit of this one, this piece takes on its speed so the two fall
                            // together.
                            moveVel = test.moveVel;
                        }
                        IsHaveMove = true;
                    }
                }
                // A slide to the lower left is tried only when no straight step was taken and the
                // piece sits on its cell. The target must be empty, enterable and not a Centre
                // drop cell. The left neighbour, which would otherwise drop straight into that
                // cell, must be absent or locked.
                if (!boardCoordUpdated && hasReachedBoardPieceArea && x > 0 && y > 0)
                {
                    ChessPiecesSlot test = MainGameManager.ChessPiecesSpawner.ChessGribScript[x - 1, y - 1];
                    ChessPiecesSlot testTop = MainGameManager.ChessPiecesSpawner.ChessGribScript[x - 1, y];
                    if (test == null && MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x - 1, y - 1] != null)
                    {
                        if (testTop == null || testTop.IsLock)
                        {
                            if (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x - 1, y - 1].ChessDropPath != ChessDropPos.Centre)
                            {
                                if (test != null && test.isMove)
                                {
                                    float nextVel = initialVel;
                                    bool raisedTileStoppedMoving = false;
                                    while (test != null && test.isMove)
                                    {
                                        if (!raisedTileStoppedMoving && this.UpdateTilePhysics())
                                        {
                                            raisedTileStoppedMoving = true;
                                        }
                                        nextVel = test.moveVel;
                                        if (test.isMove)
                                        {
                                            moveVel = nextVel;
                                        }
                                        yield return null;
                                    }
                                    waitedForOtherTile = true;
                                    moveVel = nextVel;

                                }
                                if (test == null)
                                {
                                    if (waitedForOtherTile)
                                    {
                                        moveVel = Mathf.Clamp(moveVel * (1.0f - velWaitDampFactor), initialVel, maxVel);
                                    }
                                    pos = new Vector3(-1, -1, 0);
                                    boardCoordUpdated = true;
                                    tileMovedDiagonally = true;
                                    IsHaveMove = true;
                                }
                                else
                                {
                                    if (waitedForOtherTile) { continue; }
                                }
                            }
                        }
                    }
                }
                // Mirror of the lower-left check for the lower right, tried only when the left
                // gave no step; x < 8 keeps the target inside the 9 columns.
                if (!boardCoordUpdated && hasReachedBoardPieceArea && x < (8) && y > 0)
                {
                    ChessPiecesSlot test = MainGameManager.ChessPiecesSpawner.ChessGribScript[x + 1, y - 1];
                    ChessPiecesSlot testTop = MainGameManager.ChessPiecesSpawner.ChessGribScript[x + 1, y];
                    if (test == null && MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x + 1, y - 1] != null)
                    {
                        if (testTop == null || testTop.IsLock)
                        {
                            if (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x + 1, y - 1].ChessDropPath != ChessDropPos.Centre)
                            {
                                if (test != null && test.isMove)
                                {
                                    float nextVel = initialVel;
                                    bool raisedTileStoppedMoving = false;
                                    while (test != null && test.isMove)
                                    {
                                        if (!raisedTileStoppedMoving && this.UpdateTilePhysics())
                                        {
                                            raisedTileStoppedMoving = true;
                                        }
                                        nextVel = test.moveVel;
                                        if (test.isMove)
                                        {
                                            moveVel = nextVel;
                                        }
                                        yield return null;
                                    }
                                    waitedForOtherTile = true;
                                    moveVel = nextVel;
                                }
                                if (test == null)
                                {
                                    if (waitedForOtherTile)
                                    {
                                        moveVel = Mathf.Clamp(moveVel * (1.0f - velWaitDampFactor), initialVel, maxVel);
                                    }
                                    pos = new Vector3(1, -1, 0);
                                    boardCoordUpdated = true;
                                    tileMovedDiagonally = true;
                                    IsHaveMove = true;
                                }
                                else
                                {
                                    if (waitedForOtherTile) { continue; }
                                }
                            }
                        }
                    }
                }
                // The destination moves to the claimed cell; for example, a lower-left step from
                // (3, 5) targets ((2 - 4) * 78, (4 - 4) * 78) = (-156, 0). MoveTileTo updates the
                // grid before the pixels move, so other pieces see the cell as taken at once.
                if (boardCoordUpdated)
                {
                    fallDestination = new Vector3((x + (int)pos.x - 4) * 78, (y + (int)pos.y - 4) * 78, 0);
                    MoveTileTo(x, y, pos);
                }
                // Advances the pixel position by one frame and reports whether it reached or
                // passed fallDestination.
                bool hasTileReachedFallDestination = this.UpdateTilePhysics();
                ChessPiecesSlot temp = MainGameManager.ChessPiecesSpawner.ChessGribScript[x + (int)pos.x, y + (int)pos.y];
                // Landing needs a frame with no new step and the destination reached; with no step
                // taken pos is zero, so temp reads this piece's own cell.
                if (!boardCoordUpdated && hasTileReachedFallDestination)
                {
                    if (temp == null || !temp.isMove || pos == Vector3.zero)
                    {
                        // The piece rewrites itself into its cell and clears isMove, which runs
                        // the match test or the bounce. It then snaps to the exact cell spot,
                        // zeroes its speed and leaves the active phase.
                        MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y] = this;
                        isMove = false;
                        MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y].ResetTilePosition();
                        moveVel = 0.0f;
                        break;
                    }
                }
                yield return null;
            }
        }
        /// <summary>
        /// Starts the fall animation unless the animator's base layer is already in the
        /// a03_fallStart state, so repeated falls do not restart it.
        /// </summary>
        public void FallAnimation()
        {
            if (m_AnimationCtr != null && m_AnimationCtr.m_Animator != null)
            {
                if (!m_AnimationCtr.m_Animator.GetCurrentAnimatorStateInfo(0).IsName("a03_fallStart"))
                {
                    m_AnimationCtr.Oni_fallStart();
                }
            }
        }
        /// <summary>
        /// Snaps the transform to LocalPosition; the this != null test uses Unity's overloaded
        /// comparison, which is false for a destroyed object.
        /// </summary>
        public void ResetTilePosition()
        {
            if (this != null)
            {
                cachedTransform.localPosition = LocalPosition;
            }
        }
        /// <summary>
        /// Claims the target cell before freeing the old one and stores the new cell in
        /// JewelPosition; pos is an offset such as (0, -1) or (-1, -1).
        /// </summary>
        public void MoveTileTo(int x, int y, Vector3 pos)
        {
            Chess.JewelPosition = new Vector2(x + pos.x, y + pos.y);
            MainGameManager.ChessPiecesSpawner.ChessGribScript[x + (int)pos.x, y + (int)pos.y] = this;
            MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y] = null;
        }
        /// <summary>
        /// True once the pixel position is within about 0.39 units of the cell's spot (squared
        /// distance under 0.15), which counts as sitting on the cell.
        /// </summary>
        public bool HasReachedBoardPieceArea()
        {
            Vector3 dest = new Vector3((int)(Chess.JewelPosition.x - 4) * 78, (int)(Chess.JewelPosition.y - 4) * 78, 0);
            return LocalPosition == dest || (LocalPosition - dest).sqrMagnitude < 0.15f;
        }
        /// <summary>
        /// True when the other piece is within 1 unit, that is, a squared distance of at most 1.
        /// </summary>
        public bool HasTileInArea(ChessPiecesSlot otherTile)
        {
            return (otherTile.LocalPosition - LocalPosition).sqrMagnitude <= 1.0f;
        }
        /// <summary>
        /// Moves the piece one frame, then either speeds it up or, once it has arrived, snaps it
        /// exactly onto fallDestination so no overshoot remains. Constant-speed mode grows the
        /// speed 5% per frame. The other mode adds acceleration, caps the result at maxVel and
        /// scales it by 0.78.
        /// </summary>
        public bool UpdateTilePhysics()
        {
            UpdateFallingTilePosition();
            bool hasTileReachedFallDestination = HasTileReachedFallDestination(ref fallDestination);
            if (!hasTileReachedFallDestination)
            {
                if (IsConstantSpeed)
                {
                    moveVel *= 1.05f;
                }
                else
                {
                    moveVel = Mathf.Min(moveVel + accel * Time.smoothDeltaTime, maxVel) * 0.78f;
                }
            }
            else
            {
                LocalPosition = fallDestination;
            }
            return hasTileReachedFallDestination;
        }

        /// <summary>
        /// Moves toward fallDestination at moveVel * 546 units per second (78 * 7); at speed 1 and
        /// 60 frames per second that is 9.1 units per frame.
        /// </summary>
        protected void UpdateFallingTilePosition()
        {
            moveDir = (fallDestination - LocalPosition).normalized;
            LocalPosition += moveDir * moveVel * Time.deltaTime * 78 * 7f;
        }
        /// <summary>
        /// Arrival also counts when the remaining offset points against the movement direction, so
        /// a frame that overshoots the target is still detected.
        /// </summary>
        protected bool HasTileReachedFallDestination(ref Vector3 destination)
        {
            Vector3 vel = destination - LocalPosition;
            return LocalPosition == destination || Vector3.Dot(vel, moveDir) <= 0.0f;
        }



        /// <summary>
        /// Applies a power piece's effect at its cell: a PBoom blast, a column or row clear with
        /// its R_Or_CLighting effect (true for columns), or a clear of GeneralChess pieces of the
        /// type stored in TypeGamic. SpecialGeneralChessBomb, SpecialGeneralBox, step-bag and
        /// time-bag pieces play SpecialCrash instead. Step and time bags grant the count from their
        /// PosTitleCount only while mbIsClearan is false.
        /// </summary>
        private void PowerProcess(ChessType power)
        {
            switch (power)
            {
                case ChessType.PowerChessBOOM: MainGameManager.ChessController.PBoom((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y);
                    MainGameManager.ChessEffectSpawner.Boom(new Vector3(((int)Chess.JewelPosition.x - 4) * 78, ((int)Chess.JewelPosition.y - 4) * 78, 0)); break;
                case ChessType.PowerChessCOL:
                    MainGameManager.ChessEffectSpawner.R_Or_CLighting(new Vector3(((int)Chess.JewelPosition.x - 4) * 78, ((int)Chess.JewelPosition.y - 4) * 78, 0), true);
                    MainGameManager.ChessController.PDestroyCollumn((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y); break;
                case ChessType.PowerChessROW:
                    MainGameManager.ChessEffectSpawner.R_Or_CLighting(new Vector3(((int)Chess.JewelPosition.x - 4) * 78, ((int)Chess.JewelPosition.y - 4) * 78, 0), false);
                    MainGameManager.ChessController.PDestroyRow((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y); break;
                case ChessType.SpecialGeneralChessBomb:MainGameManager.ChessEffectSpawner.SpecialCrash(Chess.JewelPosition, Chess.JewelPower);break;
                case ChessType.PowerChessMAG: MainGameManager.ChessController.PDestroyType(ChessType.GeneralChess, MainGameManager.ChessController.TypeGamic, gameObject.transform.position); break;
                // The gift box also sets the data manager's mOpertional to 1.
                case ChessType.SpecialGeneralBox: MainGameManager.ChessEffectSpawner.SpecialCrash(Chess.JewelPosition, Chess.JewelPower); LuaHelper.GetDataManager().mOpertional = 1; break;
                case ChessType.SpecialGeneralStepBag:
                    if (!MainGameManager.BattleMgr.mbIsClearan)
                    {
                        MainGameManager.ChessController.PBonusStep(GetComponent<PosTitleCount>().GetCount());
                        MainGameManager.ChessEffectSpawner.SpecialCrash(Chess.JewelPosition, Chess.JewelPower);
                    }
                    break;
                case ChessType.SpecialGeneralTimeBag:
                    if (!MainGameManager.BattleMgr.mbIsClearan)
                    {
                        MainGameManager.ChessController.PBonusTime(GetComponent<PosTitleCount>().GetCount());
                        MainGameManager.ChessEffectSpawner.SpecialCrash(Chess.JewelPosition, Chess.JewelPower);
                    }
                    break;
            }
        }
        //  随机生成棋子
        public void ChangeChess()
        {
            // Turns a gift box into a random reward. per is drawn from 0 to 99, and the first
            // entry whose Pre exceeds it wins, so Pre values act as rising cumulative thresholds:
            // with Pre values 30, 70 and 100, a roll of 50 picks the second entry. When no entry
            // exceeds the roll, no replacement is made by the loop.
            int per = UnityEngine.Random.Range(0, 100);
            List<ChessTypePre> pres = new List<ChessTypePre>();
            // A non-empty hero-skill list takes precedence over the box state; otherwise
            // SpecialBoxState picks the list.
            if (MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop.Count > 0)
            {
                pres = MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop;
            }
            else if (SpecialBoxState == SpecialGeneralBoxState.INIT)
            {
                pres = MainGameManager.BattleMgr.ActBase.ListGiftsDrop;
            }
            else if (SpecialBoxState == SpecialGeneralBoxState.HEROSKILL)
            {
                pres = MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop;
            }
            else if (SpecialBoxState == SpecialGeneralBoxState.MONSTSKILL)
            {
                pres = MainGameManager.PlayInfoData.ListHeroMonstGiftsDrop;
            }
            // If the chosen list is empty, the first non-empty one of the three lists is used
            // instead.
            if (pres.Count == 0)
            {
                if (MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop.Count > 0)
                {
                    pres = MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop;
                }
                else if (MainGameManager.BattleMgr.ActBase.ListGiftsDrop.Count > 0)
                {
                    pres = MainGameManager.BattleMgr.ActBase.ListGiftsDrop;
                }
                else if (MainGameManager.PlayInfoData.ListHeroMonstGiftsDrop.Count > 0)
                {
                    pres = MainGameManager.PlayInfoData.ListHeroMonstGiftsDrop;
                }
                else
                {
                    Debug.LogError("棋盘里 福袋 没有爆出来的概率 也就是策划配表出问题了");
                    // With no list found the piece is turned into a bomb here, and the loop below
                    // then runs over an empty list.
                    SkillChangeCheType(NumType.ONE, ChessType.PowerChessBOOM, SpecialGeneralBoxState.INIT);
                }
            }
            foreach (ChessTypePre item in pres)
            {
                if (per < item.Pre)
                {
                    SkillChangeCheType(item.numtype, (ChessType)item.chesstype, SpecialGeneralBoxState.INIT);
                    break;
                }
            }
        }
        /// <summary>
        /// Plays the power-piece creation effect at the given cell and, if asked, tweens this piece
        /// there in 0.1 seconds. It then destroys the piece as a non-power destruction, and
        /// collectables are left alone. The local fallDestination is separate from the field of
        /// that name.
        /// </summary>
        public void ReGroup(Vector2 pos, bool IsMove)
        {
            Vector2 fallDestination = new Vector2((pos.x - 4) * 78, (pos.y - 4) * 78);
            if (ChessTypeFunc != ChessSelectType.GETCHESSITEM)
            {
                MainGameManager.ChessEffectSpawner.ProducePowerChess(fallDestination);
                if (IsMove)
                {
                    ChessUlti.MoveTo(gameObject, fallDestination, 0.1f);
                }
                mDestroy(false);
            }
        }
        /// <summary>
        /// The base step always runs, but the IsNeedDes flag turns every later call into a no-op
        /// after it. The visible child is hidden at once, which drops the piece out of the line
        /// scans in GetLeft and its siblings. The object and its grid cell stay until
        /// ClearDataChess runs.
        /// </summary>
        public override void _Destroy(bool bIsPowerDestroy)
        {
            base._Destroy(bIsPowerDestroy);
            if (IsNeedDes)
            {
                return;
            }
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Singleton<MainGameManager>.Instance.GetBattleMgr().BattleScore(1);
            IsNeedDes = true;
            MainGameManager.ClearChessPiecesSlotListManager.DesRemove(this);

            // The cell's type handling, the statistics, CellRemoveEffect for normal pieces, and
            // the monster and trap reactions all run at this cell in this order.
            MainGameManager.PlayinfoSpawner.BoardGribObj[(int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y].CelltypeProcess();
            StatisticalChessData.Instance.Statistics(Chess.JewelPower, Chess.JewelType);
            if (ChessTypeFunc == ChessSelectType.CHESSPIECES)
            {
                MainGameManager.ChessController.CellRemoveEffect((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y, bIsPowerDestroy);   //星球粉碎相关
            }
            MainGameManager.MonstAndTrapController.ActMonstBattle((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y);
            MainGameManager.MonstAndTrapController.ActGrassBattle((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y);
            MainGameManager.MonstAndTrapController.ActMouseBattle((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y);
            MainGameManager.MonstAndTrapController.ActYanjiaTimesBattle((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y);
            // A power piece is recorded in ChessDesList, and its effect runs before TypeGamic is
            // set to this piece's type.
            if ((int)Chess.JewelPower > 0)
            {
                //有能力的移除
                ChessDesList.Instance.ContainsChess(this);
                PowerProcess(Chess.JewelPower);
                MainGameManager.ChessController.TypeGamic = Chess.JewelType;
            }
            // When the current sub-mission's target is BattleGetChess, this destruction counts
            // toward it.
            if(MainGameManager.BattleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess)
            { 
            MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, Chess.JewelPower, (NumType)Chess.JewelType + 1, 1);
            }
            Point cameraPoint = new Point();
            cameraPoint.Point_x = (int)Chess.JewelPosition.x;
            cameraPoint.Point_y = (int)Chess.JewelPosition.y;
            MainGameManager.ChessSupporter.RefreshTime();  //道具
            HPPopup.Instance.ShowScored(new Vector3(((int)cameraPoint.Point_x - 4) * 78, ((int)cameraPoint.Point_y - 4) * 78, 0), DataManager.OneChessScore);      //提示特效
            // A gift box anywhere except PowerBoxPos opens instead of crashing. The treasure count
            // rises, ChangeChess replaces the box and a drop is requested. The rest of the
            // cleanup, including the delayed grid clear, is skipped.
            if (Chess.JewelPower == ChessType.SpecialGeneralBox && Chess.JewelPosition != MainGameManager.ChessController.PowerBoxPos)
            {
                LuaHelper.GetDataManager().mOpenTreasure++;
                ChangeChess();
                MainGameManager.ChessPiecesController.DropChess();
                return;
            }

            // The crash effect plays only for plain pieces and the four power kinds.
            if ((int)Chess.JewelPower == 0 || IsPowerChess())
            {
                MainGameManager.ChessEffectSpawner.ChessCrashArray[cameraPoint.Point_x, cameraPoint.Point_y].GetComponent<ChessEffController>().ChessCrash();  //图片特效
            }

            // The drop waits 1 second after a PowerChessMAG and 0.3 seconds otherwise.
            if (!IsGanel_PowMag)
            {
                Framework.Manager.GameManager.MyStartCoroutine(WaitTime(Chess.JewelPower == ChessType.PowerChessMAG ? 1f : 0.3f));
                Framework.Manager.GameManager.MyStartCoroutine(ClearDataChess(cameraPoint));
            }
        }
        IEnumerator WaitTime( float time)
        {
            yield return new WaitForSeconds(time);
            MainGameManager.ChessPiecesController.DropChess();
        }
        /// <summary>
        /// After 0.3 seconds the grid cell is cleared only if it still holds a piece flagged for
        /// destruction, so a live piece that has moved in meanwhile is kept. A destroyed obstacle
        /// also rewrites its map code and rebuilds the access paths before the object is destroyed.
        /// </summary>
        public IEnumerator ClearDataChess(Point point)
        {
            yield return new WaitForSeconds(0.3f);
            if (MainGameManager.ChessPiecesSpawner.ChessGribScript[point.Point_x, point.Point_y] != null && MainGameManager.ChessPiecesSpawner.ChessGribScript[point.Point_x, point.Point_y].IsNeedDes)
            {
                MainGameManager.ChessPiecesSpawner.ChessGribScript[point.Point_x, point.Point_y] = null;
                MainGameManager.ChessPiecesSpawner.ChessGrib[point.Point_x, point.Point_y] = null;
            }

            if (IsObstacleChess())
            {
                MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][(int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y] = 9;   //全换成地面
                MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            }

            // An exception while destroying the object is logged and then rethrown.
            try
            {
                if (gameObject!=null)
                {
                    Destroy(gameObject);
                }             
            }
            catch (System.Exception)
            {
                Debug.LogError("gameobject 引用丢失了");
                throw;
            }
        }

        /// <summary>
        /// Same delayed grid clear as ClearDataChess, but this method does not destroy the object
        /// itself.
        /// </summary>
        public IEnumerator ClearDropChess(Point point)
        {
            yield return new WaitForSeconds(0.3f);
            if (MainGameManager.ChessPiecesSpawner.ChessGribScript[point.Point_x, point.Point_y] != null && MainGameManager.ChessPiecesSpawner.ChessGribScript[point.Point_x, point.Point_y].IsNeedDes)
            {
                MainGameManager.ChessPiecesSpawner.ChessGribScript[point.Point_x, point.Point_y] = null;
                MainGameManager.ChessPiecesSpawner.ChessGrib[point.Point_x, point.Point_y] = null;
            }
        }
        //使用技能时销毁棋子
        public void SkillDestroyChess()
        {
            // The crash effect always plays. A piece without an overlay then stops its gravity, is
            // flagged, and is cleared from the grid and destroyed after 0.3 seconds. A piece with
            // an overlay only gets DesEff, which affects cages alone.
            MainGameManager.ChessEffectSpawner.ChessCrashArray[(int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y].GetComponent<ChessEffController>().ChessCrash();
            if (mThirdChessType == ThirdChessType.NONE)
            {
                if (gameObject != null)
                {
                    GravityUpdateEnabled = false;
                    IsNeedDes = true;
                    Point cameraPoint = new Point();
                    cameraPoint.Point_x = (int)Chess.JewelPosition.x;
                    cameraPoint.Point_y = (int)Chess.JewelPosition.y;
                    IsChangeType = true;
              Framework.Manager.GameManager.MyStartCoroutine(ClearDataChess(cameraPoint));
                }
            }
            else
            {
                DesEff();
            }
        }
        /// <summary>
        /// Replaces this piece with another type. For TypeSecond the map code becomes chesstype *
        /// 10 + numtype, so type 3 with number 2 stores 32. A new piece is spawned at the same cell
        /// with gravity on, and this object is destroyed. The spawner gets Num for bomb, step and
        /// time pieces and 1 otherwise. For TypeThird an overlay with the same code is applied
        /// instead. Access paths are rebuilt only when IsSkill is false, and for TypeSecond only
        /// when the new type is an obstacle.
        /// </summary>
        public void SkillChangeCheType(NumType numtype, ChessType chesstype, SpecialGeneralBoxState State, GetTypeItem gettypeitem = GetTypeItem.TypeSecond, bool IsSkill = false, int Num = 0)
        {
            if (gettypeitem == GetTypeItem.TypeSecond)
            {
                MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][(int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y] = (int)chesstype * 10 + (int)numtype;
                int num = 1;
                if (chesstype == ChessType.SpecialGeneralChessBomb || chesstype == ChessType.SpecialGeneralStepBag || chesstype == ChessType.SpecialGeneralTimeBag)
                {
                    num = Num;
                }
                ChessPiecesSlot item = MainGameManager.ChessPiecesSpawner.RJewelInstantiate(chesstype, numtype, (int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y, false, false, num).GetComponent<ChessPiecesSlot>();
                item.GravityUpdateEnabled = true;
                item.IsChangeType = false;
                if (chesstype == ChessType.SpecialGeneralBox)
                {
                    item.SpecialBoxState = State;
                }
                if (gameObject != null)
                {
                    Destroy(gameObject);
                }

                // RuleChecker on the new piece both tests for a match and, when one exists, hands
                // it to ChessController.JewelProcess.
                if (!item.RuleChecker())
                {
                    Bounce();
                }
                if (chesstype == ChessType.ObstacleWall || chesstype == ChessType.ObstacleMAGICGAS)
                { //改障碍或魔法瓦斯
                    if (!IsSkill) //不是技能
                    {
                        MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
                    }
                }
                return;
            }
            else if (gettypeitem == GetTypeItem.TypeThird)
            {
                MainGameManager.ChessPiecesSpawner.CreatChessEff(this, (int)chesstype * 10 + (int)numtype, null);   //  类型改变类型
                if (!IsSkill)
                {
                    MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
                }
            }
        }
        /// <summary>
        /// A row counts only when at least two matching pieces lie to the left and right combined,
        /// so together with this piece the line holds three or more; for example, one on each side
        /// gives 2 &gt; 1. An unlinkable piece never forms a row.
        /// </summary>
        public List<ChessPiecesSlot> GetRow(Vector2 Pos, NumType type, ChessPiecesSlot bonus)
        {
            if (IsCanLinkXC)
            {
                List<ChessPiecesSlot> TempLeft = GetLeft(Pos, type);
                List<ChessPiecesSlot> TempRight = GetRight(Pos, type);
                if ((TempLeft.Count + TempRight.Count) > 1)
                {
                    return ChessUlti.ListPlus(TempLeft, TempRight, bonus);
                }
                else
                {
                    return new List<ChessPiecesSlot>();
                }
            }
            return new List<ChessPiecesSlot>();
        }
        /// <summary>
        /// Same rule vertically, using GetTop for cells above and GetBot for cells below.
        /// </summary>
        public List<ChessPiecesSlot> GetCollumn(Vector2 Pos, NumType type, ChessPiecesSlot bonus)
        {
            if (IsCanLinkXC)
            {
                List<ChessPiecesSlot> TempLeft = GetTop(Pos, type);
                List<ChessPiecesSlot> TempRight = GetBot(Pos, type);
                if ((TempLeft.Count + TempRight.Count) > 1)
                {
                    return ChessUlti.ListPlus(TempLeft, TempRight, bonus);
                }
                else
                {
                    return new List<ChessPiecesSlot>();
                }
            }
            return new List<ChessPiecesSlot>();
        }
        /// <summary>
        /// Plays a move-back animation on the visual child toward the other piece. In the same
        /// column it picks up or down by comparing y; otherwise it picks right or left by comparing
        /// x. Nothing plays while ChessSupporter.isNomove is set.
        /// </summary>
        public void SetBackAnimation(GameObject Obj)
        {
            if (!MainGameManager.ChessSupporter.isNomove)
            {
                Vector2 Temp = Obj.GetComponent<ChessPiecesSlot>().Chess.JewelPosition;
                Animation anim = transform.GetChild(0).GetComponent<Animation>();
                anim.enabled = true;
                if (Temp.x == Chess.JewelPosition.x)
                {
                    if (Temp.y > Chess.JewelPosition.y)
                    {
                        anim.Play("MoveBack_Up");
                    }
                    else
                    {
                        anim.Play("MoveBack_Down");
                    }
                }
                else
                {
                    if (Temp.x > Chess.JewelPosition.x)
                    {
                        anim.Play("MoveBack_Right");
                    }
                    else
                    {
                        anim.Play("MoveBack_Left");
                    }
                }
            }
        }

        /// <summary>
        /// True only for power values 12 to 16 inclusive.
        /// </summary>
        public bool DropChess()
        {
            if ((int)Chess.JewelPower >= 12 && (int)Chess.JewelPower <= 16)
                return true;
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Walks left from Pos and stops at the first cell that breaks the run. A cell joins only
        /// if it holds a linkable piece of the same type that is not moving and whose visual child
        /// is active, so a piece already being destroyed ends the run.
        /// </summary>
        List<ChessPiecesSlot> GetLeft(Vector2 Pos, NumType type)
        {
            List<ChessPiecesSlot> Temp = new List<ChessPiecesSlot>();
            for (int i = (int)Pos.x - 1; i >= 0; i--)
            {
                ChessPiecesSlot TestTile = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, (int)Pos.y];
                if (i != Chess.JewelPosition.x && TestTile != null && TestTile.IsCanLinkXC && TestTile.Chess.JewelType == type && !TestTile.isMove && TestTile.transform.GetChild(0).gameObject.active)
                {
                    Temp.Add(TestTile);
                }
                else
                {
                    return Temp;
                }

            }
            return Temp;
        }
        /// <summary>
        /// Same walk to the right, bounded by the 9 columns.
        /// </summary>
        List<ChessPiecesSlot> GetRight(Vector2 Pos, NumType type)
        {
            List<ChessPiecesSlot> Temp = new List<ChessPiecesSlot>();
            for (int i = (int)Pos.x + 1; i < 9; i++)
            {
                ChessPiecesSlot TestTile = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, (int)Pos.y];
                if (i != Chess.JewelPosition.x && TestTile != null && TestTile.IsCanLinkXC && TestTile.Chess.JewelType == type && !TestTile.isMove && TestTile.transform.GetChild(0).gameObject.active)
                {
                    Temp.Add(TestTile);
                }
                else
                {
                    return Temp;
                }
            }
            return Temp;
        }
        /// <summary>
        /// Same walk upward along the column, bounded by the 9 rows.
        /// </summary>
        List<ChessPiecesSlot> GetTop(Vector2 Pos, NumType type)
        {
            List<ChessPiecesSlot> Temp = new List<ChessPiecesSlot>();
            for (int i = (int)Pos.y + 1; i < 9; i++)
            {
                ChessPiecesSlot TestTile = MainGameManager.ChessPiecesSpawner.ChessGribScript[(int)Pos.x, i];
                if (i != Chess.JewelPosition.y && TestTile != null && TestTile.IsCanLinkXC && TestTile.Chess.JewelType == type && !TestTile.isMove && TestTile.transform.GetChild(0).gameObject.active)
                {
                    Temp.Add(TestTile);
                }
                else
                {
                    return Temp;
                }
            }
            return Temp;
        }
        /// <summary>
        /// Same walk downward along the column, ending at row 0.
        /// </summary>
        List<ChessPiecesSlot> GetBot(Vector2 Pos, NumType type)
        {
            List<ChessPiecesSlot> Temp = new List<ChessPiecesSlot>();
            for (int i = (int)Pos.y - 1; i >= 0; i--)
            {
                ChessPiecesSlot TestTile = MainGameManager.ChessPiecesSpawner.ChessGribScript[(int)Pos.x, i];
                if (i != Chess.JewelPosition.y && TestTile != null && TestTile.IsCanLinkXC && TestTile.Chess.JewelType == type && !TestTile.isMove && TestTile.transform.GetChild(0).gameObject.active)
                {
                    Temp.Add(TestTile);
                }
                else
                {
                    return Temp;
                }
            }
            return Temp;
        }


        /*经典规则计算*/
        //获取棋子数目
        public int getListcount()
        {
            // Count of the list ChessUlti.ListPlus builds from this piece's row line, column line
            // and the piece itself.
            List<ChessPiecesSlot> listR = ChessUlti.ListPlus(GetRow(Chess.JewelPosition, Chess.JewelType, null), GetCollumn(Chess.JewelPosition, Chess.JewelType, null), this);
            return listR.Count;
        }

        //获取
        public List<ChessPiecesSlot> getList()
        {
            List<ChessPiecesSlot> list = ChessUlti.ListPlus(GetRow(Chess.JewelPosition, Chess.JewelType, null), GetCollumn(Chess.JewelPosition, Chess.JewelType, null), this);
            return list;
        }

        //规则判断
        public bool RuleChecker()
        {
            // Obstacles and locked pieces never start a match.
            if (IsObstacleChess() || IsLock)
            {
                return false;
            }
            List<ChessPiecesSlot> lis = ChessUlti.ListPlus(GetRow(Chess.JewelPosition, Chess.JewelType, null), GetCollumn(Chess.JewelPosition, Chess.JewelType, null), this);
            // Three or more pieces form a match, unless the first or last piece of the list is
            // EIGHT_MAG_T; a valid match goes to listProcess.
            if (lis.Count >= 3)
            {
                if (lis[0].Chess.JewelType == NumType.EIGHT_MAG_T ||
                   lis[lis.Count - 1].Chess.JewelType == NumType.EIGHT_MAG_T)
                {
                    return false;
                }
                listProcess(lis);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Match test run when a piece stops moving. A match of three or more records its size in
        /// Priority, queues the piece with ClearChessPiecesSlotListManager and requests a drop.
        /// Unlike RuleChecker, it does not test locks or obstacles.
        /// </summary>
        public bool IsRuleChecker()
        {
            List<ChessPiecesSlot> lis = ChessUlti.ListPlus(GetRow(Chess.JewelPosition, Chess.JewelType, null), GetCollumn(Chess.JewelPosition, Chess.JewelType, null), this);
            if (lis.Count >= 3)
            {
                Priority = lis.Count;
                MainGameManager.ClearChessPiecesSlotListManager.IsAddList(this);
                MainGameManager.ChessPiecesController.DropChess();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Like IsRuleChecker, but it queues through IsAddListThird and leaves the drop to the
        /// caller, as WaitTime does.
        /// </summary>
        public bool IsRuleCheckerThird()
        {
            List<ChessPiecesSlot> lis = ChessUlti.ListPlus(GetRow(Chess.JewelPosition, Chess.JewelType, null), GetCollumn(Chess.JewelPosition, Chess.JewelType, null), this);
            if (lis.Count >= 3)
            {
                Priority = lis.Count;
                MainGameManager.ClearChessPiecesSlotListManager.IsAddListThird(this);        
                return true;
            }
            return false;
        }

        //设置优先级作为移除的判定
        public void SetPriority()
        {
            // Stores the match size, or 0 when fewer than three pieces line up, without queuing
            // anything.
            List<ChessPiecesSlot> lis = ChessUlti.ListPlus(GetRow(Chess.JewelPosition, Chess.JewelType, null), GetCollumn(Chess.JewelPosition, Chess.JewelType, null), this);
            if (lis.Count >= 3)
            {
                Priority = lis.Count;
            }
            else
            {
                Priority = 0;
            }
        }
        //爆炸棋子
        //优先级
        void listProcess(List<ChessPiecesSlot> list)
        {
            // Picks the piece of the match whose own combined line is largest and processes that
            // piece's list. In an L shape the corner sees both arms and wins; for example, counts
            // 3, 5, 3 pick index 1. On a tie, IndexOf takes the earliest piece.
            List<int> TempList = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                TempList.Add(list[i].getListcount());
            }
            int m_max = Mathf.Max(TempList.ToArray());
            int index = TempList.IndexOf(m_max);
            MainGameManager.ChessController.JewelProcess(list[index].getList(), gameObject);
        }
        //回弹
        public void Bounce()
        {
            // Used by isMove and SkillChangeCheType when a settled piece makes no match; skipped
            // when no AnimationController was found.
            if (m_AnimationCtr != null)
            {
                m_AnimationCtr.Oni_fallOff();
            }
        }
        //破坏
        public void JewelDisable()
        {
            if (m_AnimationCtr != null)
            {
                m_AnimationCtr.Oni_crush();
            }
        }
        //出现
        public void JewelEnable()
        {
            // Plays Enable from the start, stopping any other clip on the visual child, and only
            // when that child has an Animation.
            Animation anim = transform.GetChild(0).GetComponent<Animation>();
            if (anim != null)
            {
                anim.enabled = true;
                anim.Play("Enable", PlayMode.StopAll);
            }
        }

        public void JewelSuggesttion()
        {
            // The hint starts the Suggesttion clip and sound 28, and 0.3 seconds later switches
            // the icon to its Title variant.
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeIcon());
            Animation anim = transform.GetChild(0).GetComponent<Animation>();
            anim.enabled = true;
            anim.Play("Suggesttion");
            LuaHelper.GetMusicManager().Play(28);
        }
        //停止动画
        public void JewelStopSuggesttion()
        {
            // The icon returns to Idle at once. The visual child's position, scale and rotation
            // are reset only when the hint clip was playing, so it is not left mid-animation.
            ChangeIcon(ChessAnimation.Idle);
            Animation anim = transform.GetChild(0).GetComponent<Animation>();
            if (anim.IsPlaying("Suggesttion"))
            {
                anim.Stop("Suggesttion");
                transform.GetChild(0).localPosition = Vector3.zero;
                transform.GetChild(0).localScale = Vector3.one;
                anim.enabled = false;
                transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        
        /// <summary>
        /// Handles a collectable landing on a cell marked 1 in the sub-mission's drop-pick map. It
        /// is counted once, and later calls return true without counting again. It is added to the
        /// statistics and the battle target, shown with a 2 second effect and flown to the top info
        /// window, and its grid cell is cleared after 0.3 seconds. Any other cell returns false.
        /// </summary>
        public bool GetChessDrop()
        {
            /*判断是否落到魔法罐上*/
            if (MainGameManager.PlayInfoData.mDropPickMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][(int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y] == 1)
            {
                if (IsNeedDes)
                {
                    return true;
                }
                LuaHelper.GetDataManager().mGetFallingObjects++;
                IsNeedDes = true;
                StatisticalChessData.Instance.Statistics(Chess.JewelPower, Chess.JewelType);
                MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, Chess.JewelPower, (NumType)Chess.JewelPower, 1);
                GameObject obj = gameObject;
                MainGameManager.ChessEffectSpawner.EffPosition(new Point((int)Chess.JewelPosition.x, (int)Chess.JewelPosition.y), 2f, "eff_xcbc_01"); //生成特效
                Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().FlyItem(obj);
                Point cameraPoint1 = new Point();
                cameraPoint1.Point_x = (int)Chess.JewelPosition.x;
                cameraPoint1.Point_y = (int)Chess.JewelPosition.y;
               Framework. Manager.GameManager.MyStartCoroutine(ClearDropChess(cameraPoint1));
                return true;
            }
            return false;
        }
        public bool IsPowerChess()
        {
            // The four kinds that PowerProcess sends to ChessController for an area, line or type
            // clear.
            if (Chess.JewelPower == ChessType.PowerChessBOOM || Chess.JewelPower == ChessType.PowerChessROW || Chess.JewelPower == ChessType.PowerChessCOL || Chess.JewelPower == ChessType.PowerChessMAG)
            {
                return true;
            }
            return false;
        }
        public bool IsSpecialChess()
        {
            // The kinds that PowerProcess handles through SpecialCrash.
            if (Chess.JewelPower == ChessType.SpecialGeneralBox || Chess.JewelPower == ChessType.SpecialGeneralChessBomb || Chess.JewelPower == ChessType.SpecialGeneralStepBag
                || Chess.JewelPower == ChessType.SpecialGeneralTimeBag)
            {
                return true;
            }
            return false;
        }
        public bool IsDropChess()
        {
            if (Chess.JewelPower == ChessType.AmomiDropChess || Chess.JewelPower == ChessType.EscaladeDropChess || Chess.JewelPower == ChessType.WakanDropChess || Chess.JewelPower == ChessType.CoatDropChess || Chess.JewelPower == ChessType.CoatDropChessNo)
            {
                return true;
            }
            return false;
        }
        public bool IsObstacleChess()
        {
            // Obstacles never start a match in RuleChecker, and their removal rewrites the map in
            // ClearDataChess.
            if (Chess.JewelPower == ChessType.ObstacleWall || Chess.JewelPower == ChessType.ObstacleMAGICGAS)
            {
                return true;
            }
            return false;
        }
        //设置棋子可移动  且棋子移动到移动层
        public void IsMoveToPosition(float time)
        {
            // Raises the visual child to draw depth 20 on its own UIPanel, adding the panel if
            // needed. It then tweens the piece to its cell's world position at 0.121875 per cell
            // from the centre, so cell 6 maps to 0.24375. WaitTimeRet drops the depth back to -1
            // shortly before the tween ends.
            if (!gameObject.transform.GetChild(0).gameObject.GetComponent<UIPanel>())
            {
                gameObject.transform.GetChild(0).gameObject.AddComponent<UIPanel>();
            }
            gameObject.transform.GetChild(0).gameObject.GetComponent<UIPanel>().depth = 20;//设置棋子在前面
            gameObject.transform.GetChild(0).gameObject.GetComponent<UIPanel>().gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.GetComponent<UIPanel>().gameObject.SetActive(true);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3((int)(Chess.JewelPosition.x - 4) * 0.121875f, (Chess.JewelPosition.y - 4) * 0.121875f), "time", time, "easetype", iTween.EaseType.easeInOutExpo));
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeRet(time));
            return;
        }
        public IEnumerator WaitTimeRet(float time)
        {
            // With time under DELAY the wait is not positive, and the depth is reset almost at
            // once.
            yield return new WaitForSeconds(time - DELAY);
            gameObject.transform.GetChild(0).gameObject.GetComponent<UIPanel>().depth = -1;
        }
        public IEnumerator WaitTimeIcon()
        {
            yield return new WaitForSeconds(0.3f);
            ChangeIcon(ChessAnimation.Title);
        }
        //Icon
        public void ChangeIcon(ChessAnimation chessanimation)
        {
            // Leaves early for a destroyed Unity object or a missing sprite child.
            if (this == null)
            {
                Debug.LogError("Obj==null ");   
                return;
            }
            if (this.transform.FindChild("pt_ChessSlot/pt_ChessSlotMod/pt_Spr") == null)
            {
                return;
            }
            UISprite Icon = this.transform.FindChild("pt_ChessSlot/pt_ChessSlotMod/pt_Spr").GetComponent<UISprite>();
            string BgStr = string.Empty;
            int EnumToNumString = (int)Chess.JewelType;
            // Plain pieces get a sprite named from their type number plus one and a suffix. Idle
            // uses _Tur1 and Move uses _Tur3. Title picks _Tur2 or _Tur3 with equal odds, since
            // Random.Range(2, 4) returns 2 or 3. Type 0 at rest gives pt_1_1_Tur1.
            if ((int)Chess.JewelPower == 0)
            {
                if (chessanimation == ChessAnimation.Title)
                {
                    BgStr = "pt_1_" + (EnumToNumString + 1) + "_Tur" + (UnityEngine.Random.Range(2, 4) > 2 ? "2" : "3");
                }
                else if (chessanimation == ChessAnimation.Move)
                {
                    BgStr = "pt_1_" + (EnumToNumString + 1) + "_Tur3";
                }
                else
                {
                    BgStr = "pt_1_" + (EnumToNumString + 1) + "_Tur1";
                }
            }
            else if (IsPowerChess()) //能力块是不需要设置表情的
            {
                // Power pieces keep their current sprite.
                return;
            }
            if (Icon == null)
            {
                Debug.LogError("XXXXXXXXXXXXXXXXXXXXXXX  null");               
                return;
            }
            IconSpr(Icon, BgStr);
        }
        //设置精灵
        public void IconSpr(UISprite Icon, string name)
        {
            // Draws the named sprite from the chess atlas and puts it at depth 1 within its panel.
            InventoryDisplay.DisplayChessIcon(Icon, (string)name, AtlasChessModel.ChessPiecesAtlas);
            Icon.depth = 1;
        }
    }
}
