/*
 * Runs named timed routines on the game manager's coroutine runner. New marks a code active, bumps
 * its generation and starts CoExecute. CoExecute waits for the start if it lies ahead, calls
 * start_action, waits out the remaining time, calls end_action and clears the code. End only marks
 * a code inactive; the running coroutine notices at its next check and stops without calling the
 * later actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FendaFen
{
    public class Schedule
    {
        private static Dictionary<string, bool> _Routines = new Dictionary<string, bool>();
        private static Dictionary<string, int> _Generations = new Dictionary<string, int>();

        /// <summary>
        /// A run may act only while its code is active and still carries the generation it
        /// captured. This stops a coroutine left from an earlier New for the same code from firing.
        /// </summary>
        private static bool IsCurrent(string code, int generation)
        {
            bool active;
            int current;
            return _Routines.TryGetValue(code, out active) && active
                && _Generations.TryGetValue(code, out current) && current == generation;
        }

        public static void New(string code, TimePeriod period, Action start_action, Action end_action)
        {
            // A code that is still active cannot be started again until it finishes or is ended.
            if (_Routines.ContainsKey(code) && _Routines[code])
            {
                Framework.Util.LogError("Code not allowed: " + code);
                return;
            }
            _Routines[code] = true;
            _Generations[code] = _Generations.ContainsKey(code) ? _Generations[code] + 1 : 1;
            Framework.Manager.GameManager.MyStartCoroutine(CoExecute(code, period, start_action, end_action));
        }
        public static IEnumerator CoExecute(string code, TimePeriod period, Action start_action, Action end_action)
        {
            int generation;
            // New has already bumped the generation, so this captures the generation of the
            // current run.
            _Generations.TryGetValue(code, out generation);
            // A period that is already over removes the code without running either action.
            if (period.IsOver) { _Routines.Remove(code); yield break; }
            
            if (period.IsSoon) {
                yield return new WaitForSeconds((float)Math.Ceiling(period.Delta.TotalSeconds));
            }
            
            if (!IsCurrent(code, generation)) yield break;
            
            if (start_action != null) 
                start_action();
            
            // Delta is read again after the first wait, so once the start has passed it measures
            // the time left until End.
            yield return new WaitForSeconds((float)period.Delta.TotalSeconds);
            
            if (!IsCurrent(code, generation)) yield break;
            
            if (end_action != null) 
                end_action();
            
            // The generation check keeps this run from removing an entry that a later New has
            // taken over.
            if (IsCurrent(code, generation)) _Routines.Remove(code);
        }
        public static void End(string code)
        {
            if (!_Routines.ContainsKey(code)) return;
            _Routines[code] = false;
        }
    }
}
