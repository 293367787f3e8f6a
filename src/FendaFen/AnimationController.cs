/*
 * Thin wrapper that finds the first Animator on this object or its children during Awake. It
 * exposes one method per animator parameter, so callers drive animations by name without touching
 * the Animator. Every method does nothing when no Animator was found. Most basic actions fire
 * triggers, but the fall pair sets two bools as opposites. The exclusive actions cover numbered
 * idle states and the named transition triggers between them.
 */
using UnityEngine;

namespace FendaFen
{
    public class AnimationController : MonoBehaviour
    {
        public Animator m_Animator;
        /// <summary>
        /// Awake runs before any Start, so m_Animator is ready for other components' Start methods.
        /// It stays null if no child has an Animator, and each method checks for that.
        /// </summary>
        void Awake()
        {
            m_Animator = this.gameObject.GetComponentInChildren<Animator>();
        }

        #region 基础动作
        public void Oni_click()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("i_click"); ;
            }
        }
        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        public void Onclick_i()
        {
        }

        public void Oni_tips()
        {

            if (m_Animator)
            {
                m_Animator.SetTrigger("i_tips"); ;
            }
        }

        public void Ont_idle()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("t_idle"); ;
            }
        }

        /// <summary>
        /// The two fall bools are set as a pair so only one is true at a time. Unlike triggers,
        /// bools stay set until Oni_fallOff flips them back.
        /// </summary>
        public void Oni_fallStart()
        {
            if (m_Animator)
            {
                m_Animator.SetBool("i_fallStart", true);
                m_Animator.SetBool("i_fallOff", false);
            }
        }

        public void Oni_fallOff()
        {
            if (m_Animator)
            {
                m_Animator.SetBool("i_fallOff", true);
                m_Animator.SetBool("i_fallStart", false);
            }
        }
        public void Oni_move()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("i_move");
            }
        }
        public void Oni_crush()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("i_crush");
            }
        }
        public void Oni_att()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("i_att");
            }
        }
        public void Oni_hurt()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("i_hurt");
            }
        }
        public void Oni_death()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("i_death");
            }
        }
        public void Ona_death()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("a_death");
            }
        }
        public void Oni_crack()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("i_crack");
            }
        }
        #endregion

        #region 专属动作
        /// <summary>
        /// Builds the trigger name from the number; for example, State 2 fires "Ani_Idle_2". The
        /// animator controller must define a trigger with exactly that name, or nothing happens.
        /// </summary>
        public void OnAni_Idle_x(int State)
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("Ani_Idle_" + State.ToString());
            }
        }
        public void OnTrans1_2()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("Trans1_2");
            }
        }

        public void OnTrans2_3()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("Trans2_3");
            }
        }
        public void OnReturn2_1()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("Return2_1");
            }
        }
        public void OnReturn3_2()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("Return3_2");
            }
        }

        public void OnAni3_Generate()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("Ani3_Generate");
            }
        }
        public void OnAniI_Jump()
        {
            if (m_Animator)
            {
                m_Animator.SetTrigger("Jump");
            }
        }
        #endregion
    }
}
