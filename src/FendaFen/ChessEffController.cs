/*
 * Shows this object, then hides it half a second later via a coroutine.
 */
using System.Collections;
using UnityEngine;

namespace FendaFen
{
	public class ChessEffController : MonoBehaviour
	{
		public void ChessCrash()
		{
			base.gameObject.SetActive(true);
			// Activating first matters, because Unity won't start coroutines on inactive objects.
			StartCoroutine(ChessFalse());
		}

		private IEnumerator ChessFalse()
		{
			yield return new WaitForSeconds(0.5f);
			base.gameObject.SetActive(false);
		}
	}
}
