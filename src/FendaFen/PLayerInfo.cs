/*
 * Keeps static handles to the live instance and the map player. Awake copies MapPlayer.Background,
 * so MapPlayer must be set before this object wakes, and Start resets Score to zero.
 */
using Framework.Utils;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace FendaFen
{
	public class PLayerInfo : MonoBehaviour
	{
		public static PLayerInfo			Info;
		public static Player				MapPlayer;
		public static byte					MODE;
		public static int                   BACKGROUND;

		public const string KEY_CLASSIC_HISCORE = "classichightscore";

		// Use this for initialization
		private void Awake()
		{
			Info = this;
            BACKGROUND = MapPlayer.Background;
		}


		public int Score;

		void Start()
		{
			Score = 0;
		}

	}
}
