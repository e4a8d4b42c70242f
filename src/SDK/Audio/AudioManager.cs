using com.bribevex.Common;

namespace com.bribevex.SDK.Audio
{
    /// <summary>
    /// Plays sound. There is no audio device here, so it only records the music playing and the last sound effect.
    /// Music (AudioId 1000 and up) plays only when GameRecord.System.IsMusicOn, short effects only when
    /// IsSoundEffectOn; a kind muted by SetMute does not play either.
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
        /// The music playing now, or null.
        /// </summary>
        public AudioId? CurrentMusic { get; private set; }

        /// <summary>
        /// The last short sound effect actually played, or null.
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
        /// Mutes one kind of sound; muting music stops the music playing.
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
