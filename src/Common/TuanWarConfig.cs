/*
 * Timings, speeds, angles and boundary positions for the TuanWar battle: tank entrance, movement
 * and death, bullet flight, damage numbers and streak display.
 */
using UnityEngine;

namespace com.bribevex.Common
{
	public class TuanWarConfig : JsonData
	{
		public float TankEntranceTime;
		public float TankMoveTime;
		public float TankStopMoveSmokeDurationTime;
		public float TankDeathDurationTime;
		public float SPGHitDurationTime;
		/// <summary>
		/// Holds 1 second until the loaded data assigns another value.
		/// </summary>
		public float BulletFlyDurationTime = 1f; // 飞弹飞行时间
		public float LianShengDurationTime;
		public float LianShengTankDestroyTime;
		public float ShangHaiFuZiDurationTime;
        public float ShangHaiFuZiSartShowTime;
        public float BulletAppearTimeAfterFire;
		public int BulletModelId;
		public float BulletUpFlyTime;
        public float BulletFlySpeed;
        public float AttackerBulletFlyAngle;
		public float DefenderBulletFlyAngle;
		public Vector2 BoundaryPositionUp;
		public Vector2 BoundaryPositionDown;
        public float BulletApFlyTime;
	}
}
