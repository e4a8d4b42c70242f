/*
 * Timing and distance values for rocket gun shots: delay before the bullet appears, an upward and
 * a downward flight phase with the downward angle given as a cosine, and linger times after a hit.
 */
using UnityEngine;

namespace com.bribevex.Common
{
	public class BattleRocketGunConfig : JsonData
	{
		public float 		BulletAppearTimeAfterFire;
		public float 		BigEntranceCameraRotationTime;
		public float 		BulletUpFlyTime;
		public float 		BulletUpFlyDistance;
		public float 		BulletDownFlyTime;
		public float 		BulletDownFlyDistance;
		public float 		BulletDownFlyAngleCosValue;
		public float 		BulletKeepTimeAfterHit;
		public float 		SPGBulletKeepTimeAfterHit;
		public float 		RocketEndTime;
	}
}
