/*
 * Battle presentation tuning loaded from data: audio source ranges, selectable combat speed
 * options, head UI offsets, and timings for actions, buffs, bullets and camera shake. One value is
 * derived rather than stored: a camera field of view corrected for the screen's aspect ratio.
 */
using UnityEngine;

namespace com.bribevex.Common
{
	public class BattleConfig : JsonData
	{
		/// <summary>
		/// One combat speed option, with its scale, icon, label and the human and VIP levels it
		/// requires.
		/// </summary>
		[System.Serializable]
		public class CombatTimeScaleData
		{
			public float 		TimeScale;
			/// <summary>
			/// The getter parses _iconString again on every read and falls back to the enum's
			/// invalid value when the text does not parse. The setter keeps the enum and the text
			/// in step.
			/// </summary>
			public SpriteId 	Icon
			{
				set
				{
					_icon = value;
					_iconString = value.ToString();
				}
				get
				{
					_icon = StringUtils.ToEnum<SpriteId>(_iconString, TypeUtils.GetEnumInvalid<SpriteId>());
					return _icon;
				}
			}
			/// <summary>
			/// The icon is kept in this field through Unity serialization, because the private
			/// _icon has no SerializeField.
			/// </summary>
			[SerializeField] private string 	_iconString;
			private SpriteId 	_icon = TypeUtils.GetEnumInvalid<SpriteId>();
			
			public string 		ShowString;
			public int 			RequiredHumanLevel;
			public int			RequiredVipLevel;
		}
		
		public float 			AudioSouceSpatialBlend;
		public float 			AudioSouceMinDistance;
		public float 			AudioSouceMaxDistance;
		
		public CombatTimeScaleData[] CombatTimeScales;
		
		public float 		MingJiangCombatPlayTime;
		public float 		MingJiangCombatPlayOpenBackTime;
		
		public Vector2 			TankHeadUpCombatUIOffset;
		public Vector2 			TankHeadUpCombatUIDistance;
		public Vector2 			TankHeadRightCombatUIOffset;
		public Vector2 			TankHeadRightCombatUIDistance;
		public Vector2 			TankHeadDownCombatUIOffset;
		public float 		TankHeadRightShowTimeAfterUpOfAttributeAndBuff;
		public float 		TankBuffShowTimeAfterDamageOfHit;
		public float 		TankBuffShowTimeAfterAction;
		public float 		DifferentTypeBuffShowIntervalTime;
		public float 		TejihpTriggerShowIntervalTime;
		
		public float 		TankRotateSpeedBeforeFire;
		public float 		NonTankRotateSpeedBeforeFire;
		
		public float 		ActionIntervalTime;
		public float 		SkillLiHuiDelayTime;
		public float 		SkillLiHuiDurationTime;
		public float 		BaoDouDurationTime;

		public float 		SPGBulletAppearTimeAfterFire;
		public float 		NonSPGBulletAppearTimeAfterFire;
		public float 		BossSPGBulletAppearTimeAfterFire;
		public string 	SPGBulletFlyCurvyPrefabResourcePath;
		public string 	NonSPGBulletFlyCurvyPrefabResourcePath;
		public float 		SPGBulletFlyDurationTime;
		public float 		NonSPGBulletFlyDurationTime;
		public float 		BulletKeepTimeAfterHit;
		public float 		SPGBulletKeepTimeAfterHit;
		
		public string 	BaoJiCameraShakeResourcePath;
		public float 		BaoJiCameraShakeTime;
		
		public int 				CameraMotionExcuteCountPerFrame;
		public float			CameraBornFieldOfView;
		/// <summary>
		/// Adds ten times the ratio difference unless the screen is over scale. For example, a base
		/// of 40 with ScreenRatioDiff 0.3 gives 43.
		/// </summary>
		public float 	CameraAmendFieldOfView
		{
			get
			{
				if (ManagerMediator.ScreenDevice.IsOverScale)
				{
					return CameraBornFieldOfView;
				}
				return CameraBornFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10f;
			}
		}

		public float NonTeXieDelayTime;

        public float NonTeXieActionDelayTime;
		public int BossTemplateId;
        public int WorldBossTemplateId;
        public float[] DistanceFromSPGBulletFlyHighestPointToMuzzle;
		public float CombatStartPreBuffPlayTime;
	}
}
