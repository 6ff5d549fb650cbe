/*
 * Wraps the Windows winmm PlaySound call to play a sound file with caller-chosen flags and to stop
 * whatever is playing.
 */
using System;
using System.Text;
using System.Media;
using System.Runtime.InteropServices;


namespace TelnoRa
{
    class EzSound
    {

        /// <summary>
        /// PlaySound flag values. Callers combine them, for example SND_FILENAME | SND_ASYNC, to
        /// play a file without blocking.
        /// </summary>
        public int   SND_ASYNC = 0x0001;
        public int   SND_FILENAME = 0x00020000;
        public int   SND_PURGE = 0x0040;

        [DllImport("WinMM.dll")]
        public static extern bool PlaySound(string fname, int Mod, int flag);
        [DllImport("winmm.dll")]
        public static extern long mciSendString(string strCommand,
        StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);

        public void Play(string fname, int SoundFlags)
        {  
            PlaySound(fname, 0, SoundFlags);
        }

        public void StopPlay()
        {
            // A null sound name with SND_PURGE stops sounds that are currently playing.
            PlaySound(null, 0, SND_PURGE); 
        }
        
    }
}
