using com.bribevex.Common;

namespace com.bribevex.SDK.Audio
{
    /// <summary>
    /// 声音播放。这里没有声音设备，只记下正在放的背景音乐和最后放的音效。
    /// 背景音乐（AudioId 1000 起）只在 GameRecord.System.IsMusicOn 时播放，短音效只在
    /// IsSoundEffectOn 时播放；SetMute 静音的那一类也不播放。
    /// </summary>
    public class AudioManager
    {
        public enum AudioSetType
        {
            Music,
            Short,
        }

        private bool _isMusicMute;
        private bool _isShortMute;

        /// <summary>
        /// 正在放的背景音乐，没有为 null。
        /// </summary>
        public AudioId? CurrentMusic { get; private set; }

        /// <summary>
        /// 最后一次真正播放的短音效，没有为 null。
        /// </summary>
        public AudioId? LastShortAudio { get; private set; }

        public void PlayAudio(AudioId audioId)
        {
            if (IsMusic(audioId))
            {
                if (!this._isMusicMute && ManagerMediator.GameRecord.System.IsMusicOn)
                {
                    this.CurrentMusic = audioId;
                }
            }
            else if (!this._isShortMute && ManagerMediator.GameRecord.System.IsSoundEffectOn)
            {
                this.LastShortAudio = audioId;
            }
        }

        /// <summary>
        /// 静音一类声音；背景音乐静音时停掉正在放的。
        /// </summary>
        public void SetMute(AudioSetType type, bool isMute)
        {
            if (type == AudioSetType.Music)
            {
                this._isMusicMute = isMute;
                if (isMute)
                {
                    this.CurrentMusic = null;
                }
            }
            else
            {
                this._isShortMute = isMute;
            }
        }

        public void StopAudio(AudioSetType type)
        {
            if (type == AudioSetType.Music)
            {
                this.CurrentMusic = null;
            }
        }

        private static bool IsMusic(AudioId audioId)
        {
            return (int)audioId >= 1000;
        }
    }
}
