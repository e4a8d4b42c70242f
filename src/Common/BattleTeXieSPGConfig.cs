/*
 * Adds to the shared TeXie fields for SPG shots a camera switch to a fixed point, the move, field
 * of view and hold time after it, the distance from the bullet arc's highest point to the muzzle,
 * and on-hit camera placement.
 */
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Common
{
	public class BattleTeXieSPGConfig : BattleTeXieAbstractConfig
	{
		public float 		SwitchCameraTimeAfterFire;
		public PointData 	CameraSwitchPoint;
		public float 		CameraMoveTimeAfterSwitch;
		public float 		CameraMoveDistanceAfterSwitch;
		public float 		CameraFieldOfViewAfterSwitch;
		public float 		CameraKeepDurationTimeAfterSwitch;
		public float 		DistanceFromBulletFlyHighestPointToMuzzle;
		public float 		OnHitCameraDistanceOnTankForward;
	}
}
