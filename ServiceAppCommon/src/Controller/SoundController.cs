/*
 * Plays sound effects from static tables keyed by SoundType, in which only ButtonSE is registered.
 * InitializeSound must run first to store the play flag and load the wave file; Play then restarts
 * that sound when its flag is set. Both tables are static, so every SoundController instance
 * shares one player and one flag per type. Each call logs entry and exit, the exit in a finally
 * block so it is written even when the call throws.
 */
using System.Collections.Generic;
using System.Media;
using NorsaVex.Log;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 効果音管理クラス
    /// </summary>
    public sealed class SoundController
    {

        /// <summary>
        /// Each player starts with no file; it gets its sound location only in InitializeSound.
        /// </summary>
        private static Dictionary<SoundType, SoundPlayer> _sounds = new Dictionary<SoundType, SoundPlayer>(1){
                                                                                                     {SoundType.ButtonSE, new SoundPlayer()}
                                                                                                    };
        private static Dictionary<SoundType, bool> _isPlay = new Dictionary<SoundType, bool>(1){
                                                                                         {SoundType.ButtonSE, false}
                                                                                        };
        #region パブリックメソッド


        public void Play(SoundType soundType)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Information, NorsaVex.Interfaces.LogMessage.Enter);

                // The dictionary indexer throws KeyNotFoundException for a type not in the tables;
                // before InitializeSound the flag is false, so nothing plays.
                if (_isPlay[soundType])
                {
                    lock (_sounds[soundType])
                    {
                        // Stopping first makes a repeated press restart the effect from its
                        // beginning instead of being ignored while it still sounds.
                        _sounds[soundType].Stop();
                        _sounds[soundType].Play();
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Information, NorsaVex.Interfaces.LogMessage.Out);
            }
        }

        public void InitializeSound(SoundType soundType, string soundFilePath, bool isPlay)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Information, NorsaVex.Interfaces.LogMessage.Enter);
                _isPlay[soundType] = isPlay;

                if (_isPlay[soundType])
                {
                    _sounds[soundType].SoundLocation = soundFilePath;
                    // Load reads the file now, so a bad path fails here rather than at the first
                    // Play.
                    _sounds[soundType].Load();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Information, NorsaVex.Interfaces.LogMessage.Out);
            }
        }

        #endregion
    }
}
