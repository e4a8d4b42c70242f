/*
 * Adds to the shared TeXie fields for rocket guns a camera switch to a fixed point after firing,
 * the move and field of view after that, on-hit camera placement and reset, and delayed mesh
 * hiding and showing.
 */
using com.bribevex.SDK;

namespace com.bribevex.Common
{
	public class BattleTeXieRocketGunConfig : BattleTeXieAbstractConfig
	{
		public float 		SwitchCameraTimeAfterFire;
		public PointData 	CameraSwitchPoint;
		public float 		CameraMoveTimeAfterSwitch;
		public float 		CameraMoveDistanceAfterSwitch;
		public float 		CameraFieldOfViewAfterSwitch;
		public float 		OnHitCameraDistanceOnTankForward;
		public float 		ResetCameraTimeAfterHit;
		public float 		CameraKeepDurationTimeAfterOnHit;
		public float 		MeshDelayHideTime;
		public float 		MeshDelayShowTime;
	}
}
