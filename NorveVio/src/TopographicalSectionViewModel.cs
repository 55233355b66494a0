/*
 * Builds a terrain cross-section chart for a polyline drawn on the map. The constructor stores the
 * points and starts PointListInit without awaiting it. That method resamples the polyline into
 * evenly spaced samples by length and asks the map server for each sample's altitude, one request
 * at a time, through GetAlititude. It then passes the samples to SeriesChartInit and records the
 * altitude range. ChartVM, MaxAttitude and MinAttitude are filled only after every request
 * returns, so bindings see them through property change notifications, and failures are logged
 * rather than thrown.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using AlraVio;
using DorleZo;
using SciChart.Charting;
using SciChart.Charting.Visuals.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Point = System.Windows.Point; // the map raises System.Windows.Point lists (TopographicalSectionChangedEventArgs.Points)

namespace NorveVio
{
    public class TopographicalSectionViewModel : DialogViewModel
    {
        SeriesChartViewModel _chartVM;
        /// <summary>
        /// Highest and lowest sampled altitude, set only when at least one sample exists.
        /// </summary>
        double _maxAttitude;
        double _minAttitude;
        List<Point> _drawPoints = new List<Point>();
        List<TopographysectionModel> _dataList = new List<TopographysectionModel>();
        List<TopographysectionModel> _clickPointDataList = new List<TopographysectionModel>();

        /// <summary>
        /// PointListInit is async void, so the constructor returns before any altitude is fetched
        /// and ChartVM stays null until the requests finish.
        /// </summary>
        public TopographicalSectionViewModel(List<Point> list, ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "지형단면도 VM";
            DrawPoints = list;
            PointListInit();
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SeriesChartViewModel ChartVM
        {
            get => _chartVM;
            set => SetProperty(ref _chartVM, value);
        }

        public List<Point> DrawPoints
        {
            get => _drawPoints;
            set => SetProperty(ref _drawPoints, value);
        }

        public List<TopographysectionModel> DataList
        {
            get => _dataList;
            set => SetProperty(ref _dataList, value);
        }

        public List<TopographysectionModel> ClickPointDataList
        {
            get => _clickPointDataList;
            set => SetProperty(ref _clickPointDataList, value);
        }

        public double MaxAttitude
        {
            get => _maxAttitude;
            set => SetProperty(ref _maxAttitude, value);
        }

        public double MinAttitude
        {
            get => _minAttitude;
            set => SetProperty(ref _minAttitude, value);
        }

        public async void PointListInit()
        {
            try
            {
                int result_points = DrawPoints.Count * 10; // 단면도를 그릴 지점의 개수. 폴리라인의 점 개수의 10배로 설정해 폴리라인이 길어도 지점 간 거리가 멀어지지 않도록 함.

                // 폴리라인을 중앙 호로 따라 result_points 개수만큼 균등하게 점 추출
                List<TopographysectionModel> result = new List<TopographysectionModel>();
                // segLenList[i] is the length of segment i, and cumLenList[i] is the distance from
                // the first point to point i, so cumLenList has one more entry than segLenList.
                List<double> segLenList = new List<double>();
                List<double> cumLenList = new List<double> { 0.0 };

                double totalLen = 0.0;
                for (int i = 1; i < DrawPoints.Count; i++)
                {
                    // Y is passed as latitude and X as longitude, matching how the samples are
                    // built below.
                    double len = UtilUI.Distance(DrawPoints[i - 1].Y, DrawPoints[i - 1].X, DrawPoints[i].Y, DrawPoints[i].X);
                    segLenList.Add(len);
                    totalLen += len;
                    cumLenList.Add(totalLen);
                }

                // Dividing by n-1 puts the first sample at 0 and the last at totalLen; with 3
                // points and segment lengths 4 and 6, n is 30 and step is 10/29, about 0.345.
                double step = totalLen / (result_points - 1);
                int seg = 0;

                for (int k = 0; k < result_points; k++)
                {
                    double target = k * step;

                    // Targets only increase, so seg only moves forward, and it stops at the last
                    // segment so seg+1 stays a valid index; in the example, k = 12 gives a target
                    // of about 4.14, which is above 4, so seg becomes 1 and t = 0.14/6, about
                    // 0.023.
                    while (seg < segLenList.Count - 1 && target > cumLenList[seg + 1])
                        seg++;

                    double segStart = cumLenList[seg];
                    double segLen = segLenList[seg];
                    double t = (target - segStart) / segLen;

                    Point p1 = DrawPoints[seg];
                    Point p2 = DrawPoints[seg + 1];

                    // Slerp 으로 구면 보간 (중앙 호 방식)
                    Point interpolated = UtilUI.Slerp(p1, p2, t);

                    // The distance along the line is kept as the chart's X value.
                    result.Add(new TopographysectionModel(target, interpolated.Y, interpolated.X));
                }

                // Requests run one after another, so the wait grows with the sample count, and a
                // failed request leaves 0 for that sample.
                foreach (var item in result)
                {
                    item.Altitude = await GetAlititude(item.lat, item.lon);
                }

                // With no samples, the Max call inside SeriesChartInit throws in its own try, and
                // a chart with no axes or series comes back.
                ChartVM = SeriesChartInit(result);

                if (result.IsNullOrEmpty() == false)
                {
                    MaxAttitude = result.Max(c => c.Altitude);
                    MinAttitude = result.Min(c => c.Altitude);
                }
            }
            catch (Exception ex)
            {
                // Catching here keeps exceptions from leaving an async void method, which would
                // otherwise rethrow them on the caller's context.
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace, LogType.ERROR, LogSrcType.PC);
            }
        }

        public SeriesChartViewModel SeriesChartInit(IEnumerable<TopographysectionModel> list)
        {
            SeriesChartViewModel chartVM = new SeriesChartViewModel(this, SeriseChartDataType.TOPOGRAPHYSECTION, SeriseChartToolTipType.TOPOGRAPHYSECTION)
            {
                ChartTitle = ""
            };
            try
            {
                chartVM.ShowLegend = false;
                chartVM.ShowCustomLegend = false;
                chartVM.ClearAxesX();
                chartVM.ClearAxesY();

                // The highest altitude is handed to the Y axis below; on an empty list Max throws
                // and the catch returns the chart as it stands.
                double maxAltitude = list.Max(c => c.Altitude);

                chartVM.AddXAxis(ChartAxisDataType.NumericDouble, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일/HH시", "dd일/HH시");
                chartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0", "HH시mm분ss초", Visibility.Visible, maxAltitude);

                // The series pairs distance with altitude in sample order.
                IEnumerable<double> xdata_cesu_id = list.Select(c => c.Distance);
                IEnumerable<double> ydata_cesu_area = list.Select(c => c.Altitude);

                // A missing resource key makes FindResource throw, and the catch below handles it.
                SolidColorBrush stroke = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                chartVM.InsertXyDataSeries(SeriesChartDataType.DoubleDouble, xdata_cesu_id, ydata_cesu_area, null, ChartGraphType.Line, stroke, stroke.Color, "표고", "", "");

                return chartVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace, LogType.ERROR, LogSrcType.PC);
            }
            return chartVM;
        }

        private async Task<double> GetAlititude(double lat, double lon)
        {
            try
            {
                double rstval = 0.0;
                // The request body puts latitude in X and longitude in Y, the reverse of the map
                // Point.
                JsPoint body = new JsPoint()
                {
                    X = lat,
                    Y = lon
                };

                using (HttpClientHandler handler = new HttpClientHandler())
                {
                    handler.SslProtocols = SslProtocols.Tls12;

                    // Each call builds its own handler and client, with TLS 1.2, a one-minute
                    // timeout and no Expect: 100-continue header.
                    HttpClient client = new HttpClient(handler);
                    client.Timeout = TimeSpan.FromMinutes(1);
                    client.DefaultRequestHeaders.ExpectContinue = false;

                    // The base URL comes from the parent only when the parent is a
                    // GisDistributionAnalysisViewModel; otherwise the null prefix concatenates as
                    // an empty string.
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, (ParentViewModel as GisDistributionAnalysisViewModel)?.MapVM.GeoServerUrl + ConstLibMap.kMapServiceTopographicPointUri);
                    HttpContent jsonContent = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
                    request.Content = jsonContent;
                    HttpResponseMessage response = await client.SendAsync(request);
                    string jsonString = await response.Content.ReadAsStringAsync();

                    using (JsonDocument document = JsonDocument.Parse(jsonString))
                    {
                        JsonElement root = document.RootElement;

                        // All three properties must be present and IsSuccess must be an integer;
                        // otherwise nothing is read and 0 is returned.
                        if (root.TryGetProperty("IsSuccess", out JsonElement IsSuccess) &&
                            root.TryGetProperty("InsertObjects", out JsonElement InsertObjects) &&
                            root.TryGetProperty("Message", out JsonElement Message) &&
                            IsSuccess.TryGetInt32(out var successCode))
                        {
                            if (successCode == 1)
                            {
                                //InsertObjects
                                var insertObjectsLists = InsertObjects.EnumerateArray().Cast<JsonElement?>().ToList();
                                // Each element is parsed as a number and overwrites rstval, so the
                                // last element of InsertObjects becomes the altitude, and an empty
                                // array leaves 0.
                                foreach (var item in insertObjectsLists)
                                {
                                    string itemJson = item.Value.ToString();
                                    var itemParse = JsonNode.Parse(itemJson);
                                    rstval = double.Parse(itemParse.ToString());
                                }
                            }
                            else
                            {
                                // Any other code shows the server message; because this runs once
                                // per sample, a server that rejects requests can raise one alert
                                // per sample.
                                DialogManager.Alert(Overlay, Message.GetString());
                            }
                        }
                    }

                    return rstval;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace, LogType.ERROR, LogSrcType.PC);
                // Timeouts, network errors and unparsable numbers all give altitude 0.
                return 0;
            }
        }
    }
}
