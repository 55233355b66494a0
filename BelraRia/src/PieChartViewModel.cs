/*
 * Keeps the list of pie segment view models a pie chart binds to, and offers two ways to change
 * it. ClearPieChartSegmentVM disposes and removes all segments. InsertPieChartData validates
 * parallel label and value sequences, sets the chart kind, and appends one segment per pair,
 * optionally colored by matching brushes. Inserting does not clear first, so callers that want to
 * replace the data clear before inserting.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using LanvoRix;
using FensaTia;
using DorleZo;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace BelraRia
{
    public class PieChartViewModel : ChartViewModel
    {
        /// <summary>
        /// 상속받는 VM은 InitiaizeVM(), LoadAsync() 구현하여 별도 사양에 따른 자체 초기화 및 DB 연동 등을 구현
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            loadParam?.GetType();

            return base.LoadAsync(loadParam, caller);
        }

        #region 상속에는 영향 없는 Fields


        #endregion 상속에는 영향 없는 Fields

        #region 상속에 영향 있는 Fields



        #endregion 상속에 영향 있는 Fields

        #region 상속에는 영향 없는 Properties

        ObservableCollection<IPieSegmentViewModel> _pieChartSegmentVMs = new ObservableCollection<IPieSegmentViewModel>();

        /// <summary>
        /// PieChart SegmentVM들
        /// </summary>
        public ObservableCollection<IPieSegmentViewModel> PieChartSegmentVMs
        {
            get => _pieChartSegmentVMs;
            set => SetProperty(ref _pieChartSegmentVMs, value);
        }

        #endregion 상속에는 영향 없는 Properties

        #region 상속에 영향 있는 기타 Properties



        #endregion 상속에 영향 있는 기타 Properties

        #region Constructors


        public PieChartViewModel() : this(null)
        {
        }

        public PieChartViewModel(ViewModelBase parent = null!) : base(parent)
        {
            // Overwrites the name set by the base constructor.
            WhoAmI = "파이 차트 VM";

            if (PieChartSegmentVMs == null)
            {
                PieChartSegmentVMs = new ObservableCollection<IPieSegmentViewModel>();
                BindingOperations.EnableCollectionSynchronization(PieChartSegmentVMs, _itemsVMLock);
            }


        }

        #endregion Constructors

        /// <summary>
        /// PieChars 전체 데이터 제거
        /// </summary>
        public void ClearPieChartSegmentVM()
        {
            if (PieChartSegmentVMs != null)
            {
                // Walks a copy made by ToList, so the loop keeps a fixed list even if a segment's
                // Dispose changes the collection; segments that are not IDisposable are only
                // removed.
                foreach (var vm in PieChartSegmentVMs.ToList())
                {
                    if (vm is IDisposable d) d.Dispose();
                }

                PieChartSegmentVMs.Clear();
            }
        }




        /// <summary>
        /// PieChart 데이터 추가
        /// </summary>
        /// <param name="labels">각 부채꼴 이름</param>
        /// <param name="values">각 부채꼴 비중</param>
        /// <param name="brushes">각 부채꼴 색상 (없으면 기본 색상)</param>
        /// <returns>
        ///   <para>true - 데이터 삽입 성공</para>
        ///   <para>false - 잘못된 값을 받았거나, 함수 내부 오류 발생</para>
        /// </returns>
        public bool InsertPieChartData(IEnumerable<string> labels, IEnumerable<double> values, IEnumerable<Brush?>? brushes = null, ChartGraphType chartType = ChartGraphType.Pie)
        {
            try
            {
                // Checks run in order: values, labels, then counts. Each failure is logged and
                // returns false before anything, including ChartGraphType, is changed.
                if (values.IsNullOrEmpty())
                {
                    LogUtil.AddLog($"values Exception: Null or Empty");
                    return false;
                }

                if (labels.IsNullOrEmpty())
                {
                    LogUtil.AddLog($"labels Exception: Null or Empty");
                    return false;
                }

                // Count() walks each sequence once more. For example, 3 values with 2 labels fail
                // here instead of being silently paired down to 2 segments by Zip.
                int valueCount = values.Count();
                int labelCount = labels.Count();

                if (valueCount != labelCount)
                {
                    LogUtil.AddLog($"valueCount and labelCount mismatch: valueCount={valueCount} / labelCount={labelCount}");
                    return false;
                }

                ChartGraphType = chartType;

                IEnumerable<PieSegmentViewModel> items = null;

                // Without brushes, Fill and Stroke are not set on the new segments.
                if (brushes.IsNullOrEmpty())
                {
                    LogUtil.AddLog($": Null or Empty: Default Brushes Collection Will Be Used", logType: LogType.WARN);

                    // User 지정 Brush 없을 시 default 색상
                    items = values.Zip(labels, (v, l) => new PieSegmentViewModel
                    {
                        Value = v,
                        Name = l
                    });
                }
                else
                {
                    // The three-way Zip stops at the shortest sequence, so 3 values and labels
                    // with 2 brushes add only 2 segments. A null brush element is passed as a null
                    // Fill and Stroke, and each brush serves as both.
                    items = values.Zip(labels, brushes)
                                  .Select(t => new PieSegmentViewModel
                                  {
                                      Value = t.First,
                                      Name = t.Second,
                                      Fill = t.Third,
                                      Stroke = t.Third
                                  });
                }

                // Zip and Select are lazy, so the segments are created while AddRange enumerates
                // items, and an exception thrown then lands in the catch below.
                PieChartSegmentVMs.AddRange(items);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, whether from enumeration, segment creation or adding, is logged
                // with its type, message and stack trace and reported as false, the same result as
                // bad input.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return false;
            }
        }
    }
}
