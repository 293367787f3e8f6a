/*
 * Serializable piece record: a NumType value, its grid cell position and a ChessType.
 */
using System;
using UnityEngine;

namespace FendaFen{
	[Serializable]
	public class ChessPieces {
		public NumType JewelType;
        public Vector2 JewelPosition;
        public ChessType JewelPower;
	}
}
