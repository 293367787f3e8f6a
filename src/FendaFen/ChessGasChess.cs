/*
 * Models a gas piece that loses one layer each time it is hit. Each lost layer is reported to the
 * battle manager. While layers remain, the piece shows the gas object that matches the count. At
 * zero it hides itself and starts clearing its cell. Every hit then starts a delayed drop pass.
 */
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
using Framework;

namespace FendaFen  {
	public class ChessGasChess : ChessPiecesSlot{
		public override void mDestroy(bool bIsDesActbattle = true){
			if (Chess.JewelType > NumType.ZERO) {
				Chess.JewelType--;

				MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, Chess.JewelPower,  NumType.ONE, 1);
			}
					
			if (Chess.JewelType > NumType.ZERO) {
				gameObject.transform.FindChild("Gases/Gas01").gameObject.SetActive(Chess.JewelType == NumType.ONE);
				gameObject.transform.FindChild("Gases/Gas02").gameObject.SetActive(Chess.JewelType == NumType.TWO);
				gameObject.transform.FindChild("Gases/Gas03").gameObject.SetActive(Chess.JewelType == NumType.THREE);
				
				RemoveEff();
			}else{
				// IsNeedDes keeps a repeated hit at zero layers from starting ClearDataChess a
				// second time.
				if (IsNeedDes)
					return;
				IsNeedDes = true;
				gameObject.SetActive (false);
				
				Point point = new Point ();
				point.Point_x = (int)Chess.JewelPosition.x;
				point.Point_y = (int)Chess.JewelPosition.y;
				RemoveEff();
				GameManager.MyStartCoroutine(ClearDataChess(point));
			}

			GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
		}
		
		
		public override void BattleBoardSlot(bool bIsPowerDestroy){
			if (Chess.JewelType > NumType.ZERO) {
				// A power destruction leaves the layers untouched; any other battle hit strips one
				// layer.
				if (bIsPowerDestroy)
					return;
				mDestroy();
			}
		}

		public override void RemoveEff (){
			MainGameManager.BattleMgr.IsBattleGas = true;
			MainGameManager.ChessEffectSpawner.SpecialCrash (Chess.JewelPosition, Chess.JewelPower);
		}
	}
}
