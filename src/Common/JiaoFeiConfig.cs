/*
 * Settings for the JiaoFei mode. They cover camera field of view, tank and boss speeds and
 * entrance times, firing intervals, the level and VIP level that ZhuiJi auto mode needs, and spawn
 * and stand points. They also cover background scrolling and the motion and counts of dropped
 * items, per drop and in total.
 */
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Common
{
	public class JiaoFeiConfig : JsonData
	{
		public float 		ZhuiJiHengFuTime;
		public float 		OneKeyJiaoFeiIntervalTime;
        public float 		QiYuBoxEffectLifeTime;
		public float 		CameraFieldOfView;

		public float 		AttackerTankSpeed;
		public float 		DefenderTankSpeed;
		public float 		BossSpeed;
		public float 		AttackerTankEntranceTime;
		public float 		BossEntranceTime;
		public float 		TankRefreshDelayTime;
		public float 		TankFireIntervalTime;
		public float 		AutoZhuiJiNeedLevel;
		public float 		AutoZhuiJiNeedVIPLevel;
		public float 		AutoZhuiJiFireIntervalTime;
		public float 		BulletFlyDurationTime;
		public float 		BossAlarmTime;

		public float 		BackgroundMoveSpeed;
		public int			DefaultTankTemplateId;
		/// <summary>
		/// Stand and spawn points use PointData, while the drop and rise positions below use
		/// Vector2 or bare floats.
		/// </summary>
		public PointData 	AttackerBornPoint;
		public PointData 	AttackerPoint;
		public PointData 	DefenderPoint;
		public PointData 	BossDefenderPoint;
		public PointData 	BossBornPoint;

		public float 		DropWuPinUpMoveTime;
		public float 		DropWuPinLeftMoveSpeed;
		public float 		DropWuPinLeftMoveEndX;
		public int 			OnceDropCount;
		public int 			TotalDropCount;
		public Vector2 		DropStartPosition;
		public float[] 		DropEndPositions;
		public Vector2 		ExpUpEndPosition;
		public Vector2 		ChaoPiaoUpEndPosition;
	}
}
