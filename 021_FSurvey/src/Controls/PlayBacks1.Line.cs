using System.Windows.Forms;
using FCollector.DataStruct;

namespace FSurvey.Controls
{
    public partial class PlayBacks1
    {
        /// <summary>
        /// Playback of a survey line, driving the main window's track bar and play button.
        /// </summary>
        public PlayBacks1(FSurveyLine line, TrackBar playTrack, ToolStripButton play) : this()
        {
            tbrPlayTrack = playTrack;
            tsbPlay = play;
            CurrentLineChange(line);
        }

        /// <summary>Keys the main window passes on to the playback (the same keys its own boxes take).</summary>
        public void KeyDowm(object sender, KeyEventArgs e)
        {
            PlayBacks_KeyDown(sender, e);
        }
    }
}
