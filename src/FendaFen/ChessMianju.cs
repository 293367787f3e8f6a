/*
 * Holds two GameObject references and two string fields; Awake and the four public methods have
 * empty bodies, so calling them has no effect.
 */
using UnityEngine;
using Framework.Manager;
using System;
using Framework.Utils;
using Framework;

namespace FendaFen
{
	public class ChessMianju : MonoBehaviour {
		public GameObject M_MianJu4;
		public GameObject M_MianJu5;

		String str;
		String Strpath;

		void Awake () {
		}

		public void SetMainJu4(){
            
		}

		public void SetMainJu5(){
          
		}

		public void AddAdapter4(){
          
		}
		
		public void AddAdapter5(){
           
       }




	}

}
