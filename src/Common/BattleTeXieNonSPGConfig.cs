/*
 * Adds to the shared TeXie fields an auto camera that follows a non-SPG bullet, on-hit camera
 * placement as a percentage, a leftward camera move and a flight curve bias.
 */
namespace com.bribevex.Common
{
	public class BattleTeXieNonSPGConfig : BattleTeXieAbstractConfig
	{
		public string 		BulletAutoCameraResourcePath;
		public float 		BulletAutoCameraMoveTime;
		public float 		BulletAutoCameraFollowTime;
		public float 		OnHitCameraDistancePercentOnTankForward;
		public float 		CameraMoveLeftSpeed;
		public float 		CameraStartLeftMoveDistance;
		public float 		StartAutoCameraDistancePercent;
		public float 		BulletFlyCurvyBias;
	}
}
