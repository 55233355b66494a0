/*
 * Handles the map screen's interaction commands: it collects cross-section line points, runs
 * context-menu actions, opens the road view window, and binds the 2D map and the 3D WebView when
 * they load. It also handles refresh, selection and viewport changes, and the exit prompt. Most
 * handlers set IsBusy to true on entry and back to false on success and in their catch. Exceptions
 * are logged with type, message and stack trace rather than rethrown. Map is assigned in
 * OnMapLoad, and the context-menu, refresh and viewport handlers use it afterwards. The context
 * menu turns the click into a (latitude, longitude) tuple and passes it to the road view, address
 * and elevation commands.
 */
#pragma warning disable CA1822
using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Microsoft.Web.WebView2.Core;
using System.Diagnostics;
using System.Text.Json.Nodes;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

namespace AlraVio
{
	public partial class QuarelixMapViewModel : MapBaseViewModel
	{
		// OnMapMouseDoubleClick: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (ends the cross-section line)

		/**
		* @brief    단면도 Polyline Draw 처리
		*/
		public void TopographysectionLineDraw(CoordPoint pt)
		{
			try
			{
				// Points are collected only while cross-section mode is on; otherwise the call
				// does nothing.
				if (IsTopographysectionOn)
				{
					LogUtil.AddLog("맵 단면도 Polyline Point Add " + pt?.GetX() + ", " + pt?.GetY());

					// The layer and its storage are created on the first point and reused
					// afterwards, so every cross-section line goes into one storage. The Contains
					// check keeps the layer from being added to the map twice.
					if (_topographysectionLayer == null)
					{
						_topographysectionLayerData = new MapItemStorage();
						_topographysectionLayer = new VectorLayer() { Data = _topographysectionLayerData };
						if (!Map.Layers.Contains(_topographysectionLayer))
						{
							Map.Layers.Add(_topographysectionLayer);
						}
					}

					if (_topographysectionPolyLine == null)
					{
						_topographysectionPolyLine = NewTopographySectionPolyLine();
						_topographysectionPolyLine.Tag = _topographysectionLayerData.Items.Count == 0 ? 0 : _topographysectionLayerData.Items.Max(c => (int)c.Tag) + 1;
						_topographysectionLayerData.Items.Add(_topographysectionPolyLine);
					}

					// The check runs before adding, so five points is the cap: a sixth click shows
					// the alert and calls the end routine instead of adding a point.
					if (_topographysectionPolyLine.Points.Count == 5)
					{
						DialogManager.Alert(Overlay, "5지점 이상 선택 불가능, 종료");
						TopographysectionLineEndDraw();
					}
					else
					{
						if (pt != null)
						{
							// When the line holds exactly one point and that point == _lastPoint,
							// the point is discarded, so the line restarts from the clicked point.
							if (_topographysectionPolyLine.Points.Count == 1 && _lastPoint == _topographysectionPolyLine.Points.First())
							{
								_topographysectionPolyLine.Points.Clear();
							}

							_topographysectionPolyLine.Points.Add(pt);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogStr = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		}

		/// <summary>
		/// Highlighting is off, and normal, highlight and selected strokes share one red brush, so
		/// the line looks the same whether hovered or selected.
		/// </summary>
		private MapPolyline NewTopographySectionPolyLine()
		{
			var redBrush = new SolidColorBrush(Colors.Red);
			return new MapPolyline()
			{
				EnableHighlighting = false,
				HighlightStroke = redBrush,
				Stroke = redBrush,
				SelectedStroke = redBrush,
				StrokeStyle = new StrokeStyle() { Thickness = 3, StartLineCap = System.Windows.Media.PenLineCap.Round },
				SelectedStrokeStyle = null
			};
		}

		/// <summary>
		/// Returns void, so callers cannot await it; TopographysectionLineDraw carries on at once
		/// while the 250 ms delay runs.
		/// </summary>
		public async void TopographysectionLineEndDraw()
		{
			await Task.Delay(250);
		}

		/// <summary>
		/// X and Y keep their order, so for a GeoPoint the JsPoint gets longitude first and
		/// latitude second.
		/// </summary>
		public JsPoint PointFToPoint(CoordPoint pf)
		{
			return new JsPoint(pf.GetX(), pf.GetY());
		}

		#region Map ContextMenu
		private bool CanMapContextMenu(object obj)
		{
			return true;
		}
		private void OnMapContextMenu(object obj)
		{
			try
			{
				if (!CanMapContextMenu(obj))
				{
					return;
				}

				LogUtil.AddLog($"컨텍스트 메뉴: obj={obj}");
				IsBusy = true;
				// MouseClickPoint holds screen coordinates; the map converts them to map
				// coordinates.
				var mousePosition = Map.ScreenPointToCoordPoint(MouseClickPoint);

				// While a POI is selected, the clicked position is replaced by a fixed coordinate,
				// so the action below gets those values instead.
				if (IsPoiSelected)
				{
					mousePosition = new GeoPoint()
					{
						Latitude = 37.5034955,
						Longitude = 126.765916,
					};
				}
				
				// GetY is read as latitude and GetX as longitude, and the commands receive the
				// tuple in (latitude, longitude) order.
				var latitude = mousePosition.GetY();
				var longitude = mousePosition.GetX();

				// Any obj that is not a MapContextMenuActionType skips the switch and only resets
				// the flags.
				if (obj is MapContextMenuActionType mapContextMenuActionType)
				{
					switch (mapContextMenuActionType)
					{
						case MapContextMenuActionType.RoadView:
							RoadViewCommand.Execute((latitude, longitude));
							break;
						case MapContextMenuActionType.ShowAddress:
							ShowAddressCommand.Execute((latitude, longitude));
							break;
						case MapContextMenuActionType.CheckElevation:
							CheckElevationCommand.Execute((latitude, longitude));
							break;
						case MapContextMenuActionType.DrawLine:
							// The drawing actions only choose the shape type and ignore the
							// computed coordinates.
							DrawingItemType = DrawItemType.LINE;
							break;
						case MapContextMenuActionType.DrawPolygon:
							DrawingItemType = DrawItemType.POLYGON;
							break;
						case MapContextMenuActionType.DrawRect:
							DrawingItemType = DrawItemType.RECT;
							break;
						case MapContextMenuActionType.DrawEllipse:
							DrawingItemType = DrawItemType.ELLIPSE;
							break;
						case MapContextMenuActionType.RemoveItem:
							// OnContextMenuSetting runs only in drawing mode with an item
							// selected. The context-menu and address-result storages are cleared
							// in every RemoveItem case, and the null-conditional calls skip a null
							// storage.
							if (IsDrawingMode && SelectedDrawingItem != null)
							{
								OnContextMenuSetting(DrawingLayerData, true, DrawingItemType);
							}
							ContextMenuLayerData?.Items.Clear();
							AddressSearchResultLayerData?.Items.Clear();
							break;
						default:
							break;
					}
				}
				// Resetting here and in the catch makes the POI substitution apply to a single
				// menu action.
				IsPoiSelected = false;
				IsBusy = false;
			}
			catch (Exception e)
			{
				IsPoiSelected = false;
				IsBusy = false;
				LogStr = e.GetType() + "\r\n" + e.Message + "\r\n" + e.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		}
		#endregion

		private bool CanRoadView((double latitude, double longitude) obj)
		{
			return true;
		}

		private void OnRoadView((double latitude, double longitude) obj)
		{
			try
			{
				if (!CanRoadView(obj))
				{
					return;
				}

				LogUtil.AddLog($"로드뷰 obj={obj}");
				IsBusy = true;
				// Longitude goes into the xPoint parameter and latitude into yPoint.
				var roadViewUrl = $"http://roadview-server.example:7021/RoadView.html?xPoint={obj.longitude}&yPoint={obj.latitude}";
				var viewModel = new RoadViewModel(roadViewUrl, this);
				// The factory returns the view model built above, and the second delegate loads
				// the same URL into it. The call is not awaited, so IsBusy goes back to false as
				// soon as it returns.
				NewWindow.ShowWindowAsync<RoadViewDialog, RoadViewModel>(() =>
				{
					return viewModel;
				}, async (vm) =>
				{
					await vm.LoadAsync(roadViewUrl);
				});
				IsBusy = false;
			}
			catch (Exception e)
			{
				IsBusy = false;
				LogStr = e.GetType() + "\r\n" + e.Message + "\r\n" + e.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		}

		
		private bool CanShowAddress((double latitude, double longitude) obj)
		{
			return true;
		}

		// OnShowAddress: the copy built is in QuarelixMapViewModel.AddressSearchThemeMapAndSection.cs (this repeat read a resource text that exists nowhere)

		private bool CanCheckElevation((double latitude, double longitude) obj)
		{
			return true;
		}

		// OnCheckElevation: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (this repeat read a resource text that exists nowhere)

		private bool CanMapLoad(object obj)
		{
			// Loading is refused only for a MapControl that is not visible; any other argument
			// passes.
			if (obj is MapControl mapControl)
			{
				return mapControl.IsVisible;
			}
			return true;
		}
		private void OnMapLoad(object obj)
		{
			try
			{
				if (!CanMapLoad(obj))
				{
					return;
				}

				LogUtil.AddLog($"MapLoad obj={obj}");
				IsBusy = true;
				if (obj is MapControl mapControl)
				{
					// The handlers that use Map depend on this assignment; OnMapContextMenu, for
					// example, converts clicks through it.
					Map = mapControl;

					// Queued at Render priority on the map's dispatcher, so it runs later rather
					// than inside this call.
					Map.Dispatcher.BeginInvoke(() =>
					{
						HashSet<MapLayerLegendType> maplayerlegenttypeSet = MapLayerLegendTypeUtil.GetMapLayerLegendTypes(Maplayerlegenttype);
					}, DispatcherPriority.Render);
				}

				// BlockShapeInit depends only on the legend type, so it runs even when obj is not
				// a MapControl.
				if (Maplayerlegenttype == MapLayerLegendType.ANALYZE_REVENUE_WATER_RATE)
				{
					BlockShapeInit();
				}
				IsBusy = false;
			}
			catch (Exception e)
			{
				IsBusy = false;
				LogStr = e.GetType() + "\r\n" + e.Message + "\r\n" + e.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		}

		// OnMap3DLoad ======================================================================
		private bool CanMap3DLoad(object obj)
		{
			return true;
		}
		private async void OnMap3DLoad(object obj)
		{
			try
			{
				// When MapBase is None, the 3D view is left entirely unset.
				if (MapBase == MapBaseFunction.None)
				{
					return;
				}

				var webView2 = obj as Microsoft.Web.WebView2.Wpf.WebView2;
				if (webView2 != null)
				{
					Map3D = webView2;
					// CoreWebView2 is not usable until this await completes, so every setting
					// below must follow it.
					await Map3D.EnsureCoreWebView2Async();
					// Page script reaches the Bridge instance under the name "bridge".
					Map3D.CoreWebView2.AddHostObjectToScript("bridge", new Bridge());
					Map3D.CoreWebView2.Settings.IsStatusBarEnabled = false;
					Map3D.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
					// Maps the virtual host name to the given folder, so the navigation below
					// loads local files rather than going to the network.
					Map3D.CoreWebView2.SetVirtualHostNameToFolderMapping("Webgl3D", @"", CoreWebView2HostResourceAccessKind.Allow);
					Map3D.CoreWebView2.Navigate(@"https://Webgl3D/Webgl3D.html");
					Map3D.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
					Map3D.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
					Map3D.CoreWebView2.WindowCloseRequested += CoreWebView2_WindowCloseRequested;
				}
			}
			catch (Exception e)
			{
				LogStr = e.GetType() + "\r\n" + e.Message + "\r\n" + e.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		} // OnMap3DLoad

		// CoreWebView2_WebMessageReceived ======================================================================
		private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
		{
			try
			{
				// bridge.장비를 사용하지 않고 시범적으로 2D,3D 연동을 보여줌
				var node = JsonNode.Parse(e.WebMessageAsJson);
				JsonWebMessage JWebMessage;
				// The JsonDocument is disposed as soon as the JsonWebMessage constructor returns.
				using(var document = System.Text.Json.JsonDocument.Parse(e.WebMessageAsJson))
				{
					JWebMessage = new JsonWebMessage(document);
				}

				// Only Move messages act: Coordx becomes the 2D center's longitude and Coordy its
				// latitude. Every other command is ignored.
				if (JWebMessage.Command == JsonWebMessage.MessageCommand.Move)
				{
					Map.CenterPoint = new GeoPoint()
					{
						Longitude = JWebMessage.Coordx,
						Latitude = JWebMessage.Coordy
					};
				}
			}
			catch (Exception ex)
			{
				LogStr = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		} // CoreWebView2_WebMessageReceived

		// CoreWebView2_WindowCloseRequested ======================================================================
		private void CoreWebView2_WindowCloseRequested(object sender, object e)
		{
			// Disposes the WebView only when it implements IDisposable.
			try
			{
				(Map3D as IDisposable)?.Dispose();
			}
			catch (Exception ex)
			{
				LogStr = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		} // CoreWebView2_WindowCloseRequested

		// CoreWebView2_NavigationCompleted ======================================================================
		private async void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
		{
			try
			{
				// No script runs while there is no 3D view or the 3D map is switched off.
				if(Map3D == null || !Is3DMapOn)
				{
					return;
				}

				// The third argument is 320 / 2^(zoom − 7) × 1000, halving with each zoom step:
				// zoom 7 gives 320000, zoom 8 gives 160000, zoom 9 gives 80000.
				await Map3D?.CoreWebView2?.ExecuteScriptAsync($"vwmoveTo({Map.CenterPoint.GetX()},{Map.CenterPoint.GetY()},{320d / Math.Pow(2, (Map.ZoomLevel - 7f)) * 1000d})");
			}
			catch (Exception ex)
			{
				LogStr = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		} // CoreWebView2_NavigationCompleted

		#region Map Refresh
		private bool CanMapRefresh(object obj)
		{
			return true;
		}
		private void OnMapRefresh(object obj)
		{
			try
			{
				if (!CanMapRefresh(obj))
				{
					return;
				}

				LogUtil.AddLog($"OnMapRefresh obj={obj}");
				// The theme map is updated first, then the spread layer.
				IsBusy = true;

				// 테마맵을 표시/숨김 하는 코드
				UpdateThemeMap();
				// 확산도 Layer를 표시/숨김 하는 코드
				SpreadLayerUpdate();

				IsBusy = false;
			}
			catch (Exception e)
			{
				IsBusy = false;
				LogStr = e.GetType() + "\r\n" + e.Message + "\r\n" + e.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		}
		#endregion

		#region Map Selection changed
		private bool CanMapSelectionChanged(object obj)
		{
			return true;
		}
		private void OnMapSelectionChanged(object obj)
		{
			try
			{
				if (!CanMapSelectionChanged(obj))
				{
					return;
				}

				LogUtil.AddLog($"OnMapSelectionChanged obj={obj}");
				IsBusy = true;

				if (obj is MapItemSelectionChangedEventArgs sel)
				{
					// The selection is forwarded only for the revenue-water-rate legend, and only
					// when the first selected item is a MapPath.
					var selcnt = sel.Selection.Count;
					LogUtil.AddLog($"SelectCount = {sel.Selection.Count}+{_suyonggaLayer?.SelectedItems.Count()}");
					// A null _suyonggaLayerData throws here, so the selection is not forwarded and
					// the catch logs it.
					LogUtil.AddLog($"DisplayItems Count = {_suyonggaLayerData.DisplayItems.Count()}");
					
					if (_maplayerlegenttype == MapLayerLegendType.ANALYZE_REVENUE_WATER_RATE)
					{
						if(selcnt > 0 && sel.Selection[0] is MapPath)
						{
							OnMapItemSelectionChanged(sel);
						}
					}
				}

				IsBusy = false;
			}
			catch (Exception e)
			{
				IsBusy = false;
				LogStr = e.GetType() + "\r\n" + e.Message + "\r\n" + e.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		}
		#endregion

		#region ImageLayer Viewport Changed
		private bool CanImageLayerViewportChanged(object obj)
		{
			return true;
		}

		private void OnImageLayerViewportChanged(object obj)
		{
			try
			{
				if (!CanImageLayerViewportChanged(obj))
				{
					return;
				}

				IsBusy = true;

				if (obj is ViewportChangedEventArgs e)
				{
					// The latest viewport and its corners are kept for later use.
					_currentViewPort = e;
					BoundingBoxTopLeft = e.TopLeft;
					BoundingBoxBottomRight = e.BottomRight;
					LogUtil.AddLog($"OnImageLayerViewportChanged: BoundingBoxTopLeft={BoundingBoxTopLeft}/BoundingBoxBottomRight={BoundingBoxBottomRight}");
					if (Maplayerlegenttype == MapLayerLegendType.SUYONGGA_INFO)
					{
						// For SUYONGGA_INFO, counts the dots whose Location falls inside the new
						// box and raises the display-changed event with that count.
						OnMapViewportItemDisplayChanged(new MapViewportItemDisplayChangedEventArgs(_suyonggaLayerData.Items.Where(c => BBoxContains(e.TopLeft, e.BottomRight, (c as SuyonggaMapDot).Location)).Count()));
					}
					
				}
				IsBusy = false;
			}
			catch (Exception e)
			{
				IsBusy = false;
				LogStr = e.GetType() + "\r\n" + e.Message + "\r\n" + e.StackTrace;
				LogUtil.AddLog(LogStr);
			}
		}

		/// <summary>
		/// 바운딩 박스 내 좌표 확인
		/// </summary>
		/// <param name="topLeft">바운딩 박스 좌상단 좌표</param>
		/// <param name="bottomRight">바운딩 박스 우하단 좌표</param>
		/// <param name="location">확인할 좌표</param>
		public bool BBoxContains(GeoPoint topLeft, GeoPoint bottomRight, GeoPoint location)
		{
			try
			{
				// The comparisons are strict, so a point on an edge counts as outside. With
				// top-left (38, 126) and bottom-right (37, 127) as (lat, lon), the point (37.5,
				// 126.5) is inside but (37.5, 126) is not.
				if (topLeft.Longitude < location.Longitude && topLeft.Latitude > location.Latitude &&
				bottomRight.Longitude > location.Longitude && bottomRight.Latitude < location.Latitude)
				{
					return true;
				}

				return false;
			}
			catch (Exception)
			{
				// Any exception during the comparison counts as not contained.
				return false;
			}
		}
		#endregion

		// OnClose ===============================================================
		private void OnClose(object obj)
		{
			try
			{
				LogUtil.AddLog($"Shutdown Try...");
				var ret = DialogManager.Confirm(Overlay, Res.common_ExitAsk);

				Console.WriteLine($"확인메시지 결과={ret}");
				// The application exits with code 0 only on YES; any other answer leaves it
				// running.
				if (ret == LanvoRix.DialogReturnType.YES)
				{
					Application.Current.Shutdown(0);
				}
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
			}
		} // OnClose

		/// <summary> MapModel 초기화 </summary>
		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			// Passing caller on keeps the original caller's name instead of this override's.
			base.InitiaizeVM(caller);
		} // InitiaizeVM

		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			var type = loadParam?.GetType();
			// Forwards loadParam and caller unchanged to the base implementation.
			return base.LoadAsync(loadParam, caller);
		}
	}
}
