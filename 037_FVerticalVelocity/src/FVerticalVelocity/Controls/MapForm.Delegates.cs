using DeviceDriver;
using Collector;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using FEnvironmentCollector.Form;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
namespace FVerticalVelocity.Controls
{
    public partial class MapForm : Form
    {
        private delegate void DrawtailDele(PointLatLngAlt p);

#if REPEAT_OF_FULLER_COPY // SendToUSVPlan: MapForm.cs declares it with the event that uses it
        /// <summary>
        /// Public, so code outside this form can supply a handler that receives the whole list of
        /// route points.
        /// </summary>
        public delegate void SendToUSVPlan(List<PointLatLngAlt> Points);
#endif

        private delegate void SetMapPlaneDele(PointLatLngAlt location, float yaw);
    }
}
