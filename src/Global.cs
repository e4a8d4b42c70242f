/*
 * Game-wide constants and shared readonly instances, so that common values and objects are defined
 * once and not rebuilt at each use.
 */
namespace com.bribevex
{
    using System;
    using System.Text;

    using com.bribevex.Utils;

    using UnityEngine;

    public static class Global
    {
        public const int MaxBuffCount = 15;
        public const float BuffEffectWidth = 1f;

        /// <summary>
        /// Multiplying a 0 to 255 colour channel by this gives Unity's 0 to 1 range; for example,
        /// 128 gives about 0.502.
        /// </summary>
        public const float ColorConverter = 1.0f / 255.0f;

        public const int FrameRate = 30;

        public const int MinAsyncTime = 1;

        public const float WaitForSecondsTime = 0.001f;

        public const float TurnSmoothing = 0.01f;

        public const float RotateSpeed = 30f;

        public const int PartDamageUIShowTime = 1200;

        /// <summary>
        /// Because this is const, any branch on it is fixed at compile time.
        /// </summary>
        public const bool IsDebugBattle = false;

        public const string InvalidEnumName = "Invalid";

        public const int MinOverlap = 1;

        public const int DefaultLevel = 1;

        public const float ScrollbarMinValue = 0f;

        public const float ScrollbarMaxValue = 1f;

        public const int CustomFontDefaultSize = 0;

        public const string DefaultPackageName = "cn.word.idiom";

        public const string YouCheng182PackageName = "com.garnerix.youcheng";
        public const string XuanZang425PackageName = "com.garnerix.xuanzang";
        public const string LBWanPackageName = "com.garnerix.lbw";

        #region 常用实例

        /// <summary>
        /// Equals (1, 0, 1), the sum of the right and forward unit vectors.
        /// </summary>
        public static readonly Vector3 s_DefaultUnfrozenPosition = Vector3.right + Vector3.forward;

        /// <summary>
        /// A position far from the origin on all three axes.
        /// </summary>
        public static readonly Vector3 s_BornPosition = new Vector3(-10000, -10000, -10000);
        public static readonly Vector3 s_ZeroPosition = Vector3.zero;

        public static readonly Vector3 s_BornRotate = Vector3.zero;

        public static readonly Vector3 s_DefaultScale = Vector3.one;

        public static readonly Vector3 s_UIMirrorHorizontalScale = new Vector3(-1f, 1f, 1f);

        /// <summary>
        /// The Euler rotation of zero angles is the identity rotation.
        /// </summary>
        public static readonly Quaternion s_BornRotation = Quaternion.Euler(s_BornRotate);
        public static readonly Quaternion s_ZeroRotation = Quaternion.Euler(Vector3.zero);

        /// <summary>
        /// White with alpha 0, fully transparent.
        /// </summary>
        public static readonly Color ColorTransparencyWhite = new Color(1f, 1f, 1f, 0); //透明白
        
        /// <summary>
        /// Passing false means GetPreamble returns no byte order mark.
        /// </summary>
        public static readonly Encoding UTF8 = new UTF8Encoding(false);

        /// <summary>
        /// One shared empty array that callers can reuse instead of allocating a new one.
        /// </summary>
        public static readonly Type[] EmptyTypes = new Type[] { };
        
        #endregion
    }
}
