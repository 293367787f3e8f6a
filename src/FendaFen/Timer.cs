/*
 * Counts GameTime down by the frame's deltaTime on each Tick while it is positive. IsOverTime
 * reports true only once the value drops below zero.
 */
using UnityEngine;

namespace FendaFen
{
    public class Timer
    {
        //计时器，秒
        public float GameTime = 0;

        public static Timer timer;

        public void Tick()
        {
            if (GameTime > 0)
            {
                GameTime -= Time.deltaTime;
            }
        }

        public bool IsOverTime()
        {
            return GameTime < 0 ? true : false;
        }
    }
}
