/*
 * Shared fields for the TeXie shot sequences: end time, time-scale strength and window, bullet
 * timing, and camera go-down and go-up phases, each split into position Y, Euler Y, radius and
 * rotation times. It is abstract, and the non-SPG, rocket gun and SPG configs derive from it.
 */
namespace com.bribevex.Common
{
	public abstract class BattleTeXieAbstractConfig : JsonData
	{
		public float 		EndTimeAfterFire;
		public float 		TimeScale;
		public float 		TimeScaleAppearTimeAfterFire;
		public float 		TimeScaleDurationTime;
		public float 		BulletAppearTimeAfterFire;
		public float 		BulletFlyDurationTime;
		public string 	CameraAnimationOnHitPrefabResourcePath;
		public float 		CameraAnimationOnHitTime;
		public float 		GoDownCameraPositionYTime;
		public float 		GoDownCameraEulerAngleYTime;
		public float 		GoDownCameraRadiusTime;
		public float 		GoDownCameraRotationTime;
		public float 		GoUpCameraPositionYTime;
		public float 		GoUpCameraEulerAngleYTime;
		public float 		GoUpCameraRadiusTime;
		public float 		GoUpCameraRotationTime;
		public float 		CameraFieldOfViewChangeTime;
		public float 		FireWaitTime;
		public float 		LastShotEffectTimeAfterSwitch;

		protected BattleTeXieAbstractConfig()
		{
		}
	}
}
