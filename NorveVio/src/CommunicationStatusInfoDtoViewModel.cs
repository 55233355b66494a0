/*
 * A bindable view-model for one communication-status record: a base time, a quarter value and
 * three rates. Every setter goes through SetProperty, and the initialize and load overrides only
 * forward to the base class.
 */
#nullable disable
using LanvoRix;
using FensaTia;
using System;

namespace NorveVio
{
    public class CommunicationStatusInfoDtoViewModel : ServiceBaseViewModel
    {
        private DateTime _baseDateTime;
        private QuarterType _baseQuarterType;
        private double _communicationRate;
        private double _receiveRate;
        private double _meterRate;
        
        public CommunicationStatusInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "통신 상태 항목 정보 DTO  VM";
        }
        public DateTime BaseDateTime
        {
            get { return _baseDateTime; }
            // The field is passed by reference so the base class can store the value; the other
            // four setters follow the same pattern.
            set { SetProperty(ref _baseDateTime, value); }
        }
        public QuarterType BaseQuarterType
        {
            get { return _baseQuarterType; }
            set { SetProperty(ref _baseQuarterType, value); }
        }
        /// <summary>
        /// The rates are plain doubles with no range check, so negative or NaN values are stored as
        /// given.
        /// </summary>
        public double CommunicationRate
        {
            get { return _communicationRate; }
            set { SetProperty(ref _communicationRate, value); }
        }
        public double ReceiveRate
        {
            get { return _receiveRate; }
            set { SetProperty(ref _receiveRate, value); }
        }
        public double MeterRate
        {
            get { return _meterRate; }
            set { SetProperty(ref _meterRate, value); }
        }

        public override string ToString()
        {
            // Interpolation formats the date and the rates with the current culture.
            return $"BaseDateTime:{BaseDateTime} / BaseQuarterType: {BaseQuarterType} / CommunicationRate:{CommunicationRate} / ReceiveRate:{ReceiveRate} / MeterRate:{MeterRate}";
        }
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passing caller explicitly lets the base see the original calling member, not this
            // override's name.
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // loadParam passes through unchanged, and this view-model adds no loading of its own.
            await base.LoadAsync(loadParam, caller);
        }
    }
}
