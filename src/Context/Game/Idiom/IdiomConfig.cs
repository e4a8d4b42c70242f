/*
 * Serializable JSON record carrying a Level; its Init does nothing.
 */
using System;
using com.bribevex.Common;
using UnityEngine;


namespace com.bribevex.Context.Game.Idiom
{
	[Serializable]
	public class IdiomConfig:JsonData
	{
		public int Level;

		public void Init()
		{

		}
	}
}
