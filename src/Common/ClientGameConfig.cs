/*
 * Gameplay and hall presentation settings loaded from data. They cover shadow resource paths,
 * arena rank layout, head UI offsets, default tanks, camera, tank and story timings, world map
 * zoom, and assorted IDs and VIP limits. The only logic is the derived hall field of view.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.bribevex.Common
{
	[System.Serializable]
	public class ClientGameConfig : JsonData
	{
		public float StageScrollViewContentExtraWidth;
		public float TankSpeedShaderValueRate;
		/// <summary>
		/// Twelve paths in total: base and turret, for attack and defend, at morning, noon and
		/// dusk, which is 2 x 2 x 3.
		/// </summary>
		public string TankBaseAttackMorningShadowResourcePath;
		public string TankTurretAttackMorningShadowResourcePath;
		public string TankBaseAttackNoonShadowResourcePath;
		public string TankTurretAttackNoonShadowResourcePath;
		public string TankBaseAttackDuskShadowResourcePath;
		public string TankTurretAttackDuskShadowResourcePath;
		public string TankBaseDefendMorningShadowResourcePath;
		public string TankTurretDefendMorningShadowResourcePath;
		public string TankBaseDefendNoonShadowResourcePath;
		public string TankTurretDefendNoonShadowResourcePath;
		public string TankBaseDefendDuskShadowResourcePath;
		public string TankTurretDefendDuskShadowResourcePath;
		public Vector2 ArenaRankPosFirst;
		public int ArenaRankPosWidth;
		public int ArenaRankPosHight;
		public float BattleReportMinSendIntervalTime;
		public float ModelHeadHeightOffset;
		public Vector2 ModelHeadUIIgnorePositionOffset;
		public Vector2 ModelHeadUpCombatUIOffset;
		
		public bool EnableBeginnerGuide;

		public string LoginAndHallFlagPath;
		public int[] DefaultHallTankTemplateIds;
		public List<int> DefaultZhuanJingTankTemplateIds;
		public int DefaultTankJinJieLevel;
		public int DefaultShowTuZhuangTemplateId;

		public float HallCameraSwipeSpeedRate;
		public float HallCameraSwipeMoveTime;
		public float HallCameraFieldOfView;
		/// <summary>
		/// Unlike BattleConfig.CameraAmendFieldOfView, this always adds the ratio correction and
		/// has no over-scale check. For example, 35 with ScreenRatioDiff 0.2 gives 37.
		/// </summary>
		public float HallCameraAmendFieldOfView
		{
			get
			{
				return HallCameraFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10f;
			}
		}
		public float UITankMoveSpeed;
		public float HallTankAppearTime;
		public float HallTankMoveTime;
		public float DrawCardTankMoveTime;
		public float DrawCardTankMoveToStopPointTime;
		public float DrawCardTankStayTime;
		public float StoryOnePlayDelayTime;
		public float StoryOnePlayTime;
		public float StoryOnePlayStayTime;
		public float JiaoFeiRewardShowTime;

		public float TankArrayTankRotationSpeed;
		
		public float WorldMapZoomSensitivity;
		public int FirstBattlePlayRoundId;
        public int MingJiangBoxId;
        public int GlodBoxKeyId;
        public int SkipVipLimit;
        public int ShiLianSkipVipLimit;
        public int RequestTickTime;

    }
}
