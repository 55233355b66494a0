/*
 * Holds one remote-unit recall history record as bindable properties: identifiers, RecallStatus,
 * the unconfirmed and confirmed dates, the recall location and notes. Each setter hands its
 * backing field, the value and its own property name to SetProperty. There is no derived value,
 * and InitiaizeVM and LoadAsync forward straight to the base class.
 */
using FensaTia; 
using LanvoRix; 
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio 
{
    public class HistoryByRmUnitRecallDtoViewModel : ServiceBaseViewModel 
    {
        public HistoryByRmUnitRecallDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // Only the WhoAmI label is set; every record field keeps its default until assigned.
            WhoAmI = "원격단말기 회수 이력 정보  DTO VM";
        }

        private int _recallId;
        public int RecallId 
        { 
            get => _recallId;
            set => SetProperty(ref _recallId, value, nameof(RecallId)); 
        }

		/// <summary>
		/// RecallKey and RmUnitKey have no initializer, so they read as null until assigned.
		/// RmMaintenanceKey is declared nullable outright.
		/// </summary>
		private string _recallKey;
		public string RecallKey 
		{ 
			get => _recallKey;
            set => SetProperty(ref _recallKey, value, nameof(RecallKey)); 
		}

		private string _rmUnitKey;
		public string RmUnitKey 
		{ 
			get => _rmUnitKey;
            set => SetProperty(ref _rmUnitKey, value, nameof(RmUnitKey)); 
		}

		private string? _rmMaintenanceKey;
		public string? RmMaintenanceKey 
		{ 
			get => _rmMaintenanceKey;
            set => SetProperty(ref _rmMaintenanceKey, value, nameof(RmMaintenanceKey)); 
		}

		private RecallStatus _recallStatus;
		public RecallStatus RecallStatus 
		{ 
			get => _recallStatus;
            set => SetProperty(ref _recallStatus, value, nameof(RecallStatus)); 
		}

		/// <summary>
		/// Both dates start at DateTime's default value, and the type offers no separate "not set"
		/// state, so an unassigned date cannot be told apart from that default.
		/// </summary>
		private DateTime _unconfirmedDate;
		public DateTime UnconfirmedDate 
		{ 
			get => _unconfirmedDate;
            set => SetProperty(ref _unconfirmedDate, value, nameof(UnconfirmedDate)); 
		}

		private DateTime _confirmedDate;
		public DateTime ConfirmedDate 
		{ 
			get => _confirmedDate;
            set => SetProperty(ref _confirmedDate, value, nameof(ConfirmedDate)); 
		}

		private string? _recallLocation;
		public string? RecallLocation 
		{ 
			get => _recallLocation;
            set => SetProperty(ref _recallLocation, value, nameof(RecallLocation)); 
		}

		private string? _recallLocationNote;
		public string? RecallLocationNote 
		{ 
			get => _recallLocationNote;
            set => SetProperty(ref _recallLocationNote, value, nameof(RecallLocationNote)); 
		}

		private string? _note;
		public string? Note 
		{ 
			get => _note;
            set => SetProperty(ref _note, value, nameof(Note)); 
		}
        
        /// <summary>
        /// Passes caller on explicitly so the base receives the original caller's name, not this
        /// override's.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
