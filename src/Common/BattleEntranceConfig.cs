/*
 * Timing, speed and camera values for battle entrances. There is a small entrance and a big one
 * that centres on a main tank picked by stand index. The class only holds values.
 */
using UnityEngine;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
	public class BattleEntranceConfig : JsonData
	{
		public float 			SmallEntranceTankMoveSpeed;
		public float 			SmallEntranceTankMoveTime;
		public float 			SmallEntranceTime;
		
		public int 				BigEntranceMainTankStandIndex;
		public string 		BigEntranceAutoCameraResourcePath;
		public float 			BigEntranceTankMoveSpeed;
		public float 			BigEntranceTankMoveTime;
		public float 			BigEntranceTime;
		public float 			CameraMoveTimeAfterTankStop;
		public float 			TankRotateTimeAfterEntrance;
		public float 			NonTankRotateTimeAfterEntrance;
		public float 			BigEntranceCameraDistanceOnMainTankForward;
		
		public float 			BigEntranceCameraPositionYTime;
		public float 			BigEntranceCameraEulerAngleYTime;
		public float 			BigEntranceCameraRadiusTime;
		public float 			BigEntranceCameraRotationTime;
	}
}
