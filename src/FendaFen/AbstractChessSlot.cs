/*
 * Base MonoBehaviour for a board piece slot. It holds the piece data, the lock and chain-clear
 * flags, and per-piece fall motion state: direction, velocity, acceleration limits and target. Its
 * destroy, board-hit and effect hooks are virtual and mostly empty, so subclasses override them.
 * The transform is cached in Start and also filled lazily by the LocalPosition getter.
 */
using System;
using Framework;
using UnityEngine;

namespace FendaFen
{
    public class AbstractChessSlot : MonoBehaviour
    {
        public ChessPieces Chess = new ChessPieces();
        public ChessSelectType ChessTypeFunc = ChessSelectType.CHESSPIECES;
        /// <summary> 是否被锁定</summary>
        public bool IsLock = false;
        /// <summary> 是否可参与连消</summary>
        public bool IsCanLinkXC = true;
        /// <summary> 是否移动已做破坏操作</summary>
        public bool IsNeedDes = false;

        [NonSerialized]
        public Transform cachedTransform;

        [NonSerialized]
        public bool tileMovedDiagonally = false;

        [NonSerialized]
        public Vector3 moveDir;

        [NonSerialized]
        public float moveVel = 0;

        [NonSerialized]
        public Vector3 fallDestination = Vector3.zero;

        /// <summary>
        /// Default fall tuning: acceleration 15, velocity cap 13 and starting velocity 1. These
        /// fields are NonSerialized, so Unity keeps no inspector value for them.
        /// </summary>
        [NonSerialized]
        public float accel = 15;

        [NonSerialized]
        public float maxVel = 13;

        [NonSerialized]
        public float initialVel = 1f;

        public bool IsHaveMove = false;

        protected float velWaitDampFactor = 0.45f;

        /// <summary>
        /// The getter fills cachedTransform on first use, but the setter does not. Assigning
        /// LocalPosition therefore depends on Start or an earlier get having filled the cache.
        /// </summary>
        public Vector3 LocalPosition
        {
            get
            {
                if (cachedTransform == null)
                {
                    cachedTransform = transform;
                }
                return cachedTransform.localPosition;
            }
            set
            {
                cachedTransform.localPosition = value;
            }
        }

        public virtual void Start()
        {
            cachedTransform = transform;
        }
        public virtual void mDestroy(bool bIsDesActbattle = true)
        {
        }

        /// <summary>
        /// The base version only clears the controller's board-changed flag when it is set. The
        /// bIsDesActbattle argument is not read here.
        /// </summary>
        public virtual void _Destroy(bool bIsDesActbattle)
        {
            if (MainGameManager.ChessPiecesController.IsChangeBoardState)
            {
                MainGameManager.ChessPiecesController.IsChangeBoardState = false;
            }
        }

        public virtual void BattleBoardSlot(bool bIsPowerDestroy)
        {
        }

        public virtual void RemoveEff()
        {
        }
    }
}
