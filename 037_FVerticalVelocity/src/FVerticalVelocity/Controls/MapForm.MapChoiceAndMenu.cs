/*
 * Switches the map's tile source by display name and handles a few menu actions on the map form.
 * map_choice sets the cache mode on gMapControl1's manager and maps the chosen name to a provider
 * on the wrapped map control, writing Program.isMarsCoordinatesInChina in every matched case. It
 * then clears all markers and redraws the BookMark points with 1-based numbers.
 * RoutePlanningFromClose undoes route-planning state on the same map wrapper by detaching its
 * LeftClick callback, dropping the form reference and clearing the overlay's polygons.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EarthStationMap;
using FVerticalVelocity.Controls;
using GMap.NET;
using GMap.NET.MapProviders;
using Ivertical.FormConfig.Config;
using map;
using SpaceArrow.Control;
using WeifenLuo.WinFormsUI.Docking;

namespace FVerticalVelocity.Controls
{
	public partial class MapForm : Form
	{
		/// <summary>
		/// Every case both picks a provider and sets Program.isMarsCoordinatesInChina, so the flag
		/// reflects the last matched name. A name with no case, such as an empty string, leaves the
		/// provider and the flag as they were, but markers are still cleared and rebuilt below.
		/// </summary>
		private void map_choice(string str)
		{
			// This is set on each call before the switch, so tiles are read from the server and
			// the cache whichever name is passed, including an unknown one.
			this.gMapControl1.Manager.Mode = AccessMode.ServerAndCache;
			switch (str)
			{
				case "Bing Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.BingMap;
					break;
				case "Bing Satellite Map":
					this.map.mapControl.MapProvider = GMapProviders.BingSatelliteMap;
					Program.isMarsCoordinatesInChina = false;
					break;
				case "Bing Hybrid Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.BingHybridMap;
					break;
				case "Google Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleMap;
					break;
				case "Google Satellite Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleSatelliteMap;
					break;
				case "Google Hybrid Map":
					Program.isMarsCoordinatesInChina = true;
					this.map.mapControl.MapProvider = GMapProviders.GoogleHybridMap;
					break;
				case "Google Terrain Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleTerrainMap;
					break;
				case "Google China Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleChinaMap;
					break;
				case "Google China Satellite Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleChinaSatelliteMap;
					break;
				case "Google China Hybrid Map":
					Program.isMarsCoordinatesInChina = true;
					this.map.mapControl.MapProvider = GMapProviders.GoogleChinaHybridMap;
					break;
				case "Google China Terrain Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleChinaTerrainMap;
					break;
				case "Google Korea Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleKoreaMap;
					break;
				case "KOREA-SATELLITE":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleKoreaSatelliteMap;
					break;
				case "Google Korea Hybrid Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.GoogleKoreaHybridMap;
					break;
				case "Czech Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.CzechMap;
					break;
				case "Czech Satellite Map":
					Program.isMarsCoordinatesInChina = true;
					this.map.mapControl.MapProvider = GMapProviders.CzechSatelliteMap;
					break;
				case "Czech Hybrid Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.CzechHybridMap;
					break;
				case "Czech Turist Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.CzechTuristMap;
					break;
				case "CZECH-HISTORY":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.CzechHistoryMap;
					break;
				case "ArcGIS StreetMap World 2D":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.ArcGIS_StreetMap_World_2D_Map;
					break;
				case "ArcGIS World Terrain Base":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.ArcGIS_World_Terrain_Base_Map;
					break;
				case "ArcGIS Topo US 2D":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.ArcGIS_Topo_US_2D_Map;
					break;
				case "ArcGIS World Topo":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.ArcGIS_World_Topo_Map;
					break;
				case "ArcGIS World Street":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.ArcGIS_World_Street_Map;
					break;
				case "ArcGIS Imagery World 2D":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.ArcGIS_Imagery_World_2D_Map;
					break;
				case "CloudMade Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.CloudMadeMap;
					break;
				case "OpenCycle Map":
					Program.isMarsCoordinatesInChina = false;
					this.map.mapControl.MapProvider = GMapProviders.OpenCycleMap;
					break;
				// The last four cases set the flag to true. Baidu comes from GMap.NET, while AMap,
				// AMap Satellite and TianDiTu use singleton providers from the map namespace
				// rather than GMapProviders.
				case "Baidu Map":
					Program.isMarsCoordinatesInChina = true;
					this.map.mapControl.MapProvider = GMap.NET.MapProviders.BaiduMapProvider.Instance;
					break;
				case "AMap":
					Program.isMarsCoordinatesInChina = true;
					this.map.mapControl.MapProvider = global::map.AMapProvider.Instance;
					break;
				case "AMap Satellite":
					Program.isMarsCoordinatesInChina = true;
					this.map.mapControl.MapProvider = global::map.AMapSateliteProvider.Instance;
					break;
				case "TianDiTu Satellite":
					Program.isMarsCoordinatesInChina = true;
					this.map.mapControl.MapProvider = global::map.TDTProvider.Instance;
					break;
			}
			// This runs after the switch whether or not a case matched. If BookMark is null, the
			// method returns here and the map is left with no markers.
			this.map.ClearMarkers();
			if (this.BookMark == null)
			{
				return;
			}
			// Numbering starts at 1 and follows BookMark's enumeration order. For example, three
			// bookmarks get markers 1, 2 and 3, and an empty list adds none.
			int index = 1;
			foreach (PointLatLngAlt point in this.BookMark)
			{
				this.map.AddMarker(point, index);
				index++;
			}
		}

		private void comboBox_mapname_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void HeadingInsertToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void ClearAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clearing is left entirely to the map wrapper, and this handler changes no state of
			// its own.
			this.map.ClearAll();
		}

		/// <summary>
		/// Reverses route planning in three steps. LeftClick is set to null so left clicks on the
		/// map stop invoking the attached callback. The routeplanningform reference is released.
		/// The polygons on markersOverlay are cleared, while this method leaves the overlay's
		/// markers in place.
		/// </summary>
		private void RoutePlanningFromClose()
		{
			this.map.LeftClick = null;
			this.routeplanningform = null;
			this.map.markersOverlay.Polygons.Clear();
		}
	}
}
