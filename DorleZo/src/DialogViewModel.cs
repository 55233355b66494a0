/*
 * Serves as the base for dialog view models. It holds button labels, widths and visibility, plus
 * result state and lazily created RelayCommands bound to the virtual Ok, Cancel, UserAction and
 * SetResult. Ok and Cancel set IsOk and clear IsDirty before they request close. SetResult stores
 * the chosen result and requests close without touching either flag. OnCloseRequested asks about
 * unsaved changes only when IsOk is false and IsDirty is set, so in practice the prompt comes from
 * paths such as SetResult, never from Ok or Cancel, which clear IsDirty first.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace DorleZo
{
    public class DialogViewModel : WindowViewModel
    {
        /// <summary>
        /// Button labels start from localized resources that are read when the view model is
        /// constructed; subclasses or callers can overwrite them through the properties.
        /// </summary>
        private string _okContents = Res.common_Ok;
        /// <summary>
        /// The float literal widens to double, so each button starts at a width of 140.
        /// </summary>
        private double _okButtonWidth = 140f;

        private bool _isOkButtonVisible = true;
        private bool _isOk;

        private string _cancelContents = Res.common_Cancel;
        private double _cancelButtonWidth = 140f;

        /// <summary>
        /// The user action button is hidden by default, and its label is only a placeholder until
        /// it is set.
        /// </summary>
        private bool _hasUserAction = false;
        private string _userActionName = "USER ACTION";

        private DialogResultViewModel _selectedRestult;

        private RelayCommand<object> _okCommand;
        private RelayCommand<object> _cancelCommand;
        private RelayCommand<object> _userActionCommand;

        private RelayCommand<DialogResultViewModel> _resultCommand;


        public DialogViewModel(ViewModelBase parent = null) : base(parent)
        {
        }
        /// <summary>
        /// Only this overload fills ResultTypes and rejects null; the parameterless overload leaves
        /// ResultTypes null.
        /// </summary>
        public DialogViewModel(IEnumerable<DialogResultViewModel> resultTypes, ViewModelBase parent = null) : base(parent)
        {
            ResultTypes = resultTypes ?? throw new ArgumentNullException(nameof(resultTypes));
        }
        public bool IsOk
        {
            get => _isOk;
            // The setter is private, so only Ok and Cancel change IsOk; it stays false until Ok
            // runs.
            private set => SetProperty(ref _isOk, value);
        }
        public string OkContents
        {
            get => _okContents;
            set => SetProperty(ref _okContents, value);
        }
        public double OkButtonWidth
        {
            get => _okButtonWidth;
            set => SetProperty(ref _okButtonWidth, value);
        }
        public bool IsOkButtonVisible
        {
            get => _isOkButtonVisible;
            set => SetProperty(ref _isOkButtonVisible, value);
        }
        public string CancelContents
        {
            get => _cancelContents;
            set => SetProperty(ref _cancelContents, value);
        }
        public double CancelButtonWidth
        {
            get => _cancelButtonWidth;
            set => SetProperty(ref _cancelButtonWidth, value);
        }
        public bool HasUserAction
        {
            get => _hasUserAction;
            set => SetProperty(ref _hasUserAction, value);
        }
        public string UserActionName
        {
            get => _userActionName;
            set => SetProperty(ref _userActionName, value);
        }
        public IEnumerable<DialogResultViewModel> ResultTypes { get; }
        public DialogResultViewModel SelectedRestult
        {
            get => _selectedRestult;
            // Only SetResult assigns this, and Dispose clears it.
            private set => SetProperty(ref _selectedRestult, value);
        }

        /// <summary>
        /// Each command is built on first read and then cached. The RaiseCan...Changed helpers use
        /// the cached fields with ?., so they do nothing until the view has read the command.
        /// </summary>
        public virtual ICommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand<object>(Ok, CanOk));
        public virtual ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand<object>(Cancel, CanCancel));
        public virtual ICommand UserActionCommand => _userActionCommand ?? (_userActionCommand = new RelayCommand<object>(UserAction, CanUserAction));

        /// <summary>
        /// This command has no can-execute predicate, so it is always enabled, whatever
        /// RaiseSetResultChanged is asked to do.
        /// </summary>
        public virtual ICommand ResultCommand => _resultCommand ?? (_resultCommand = new RelayCommand<DialogResultViewModel>(SetResult));

        public virtual bool CanOk(object obj)
        {
            return true;
        }
        public virtual void Ok(object obj)
        {
            IsOk = true;
            // IsDirty is cleared before the close request, so OnCloseRequested does not ask about
            // unsaved changes after a confirmed Ok.
            IsDirty = false;
            OnCloseRequested();
        }
        protected void RaiseCanOkChanged()
        {
            _okCommand?.NotifyCanExecuteChanged();
        }

        public virtual bool CanCancel(object obj)
        {
            return true;
        }
        public virtual void Cancel(object obj)
        {
            IsOk = false;
            // Clearing IsDirty here also keeps the unsaved-changes prompt from appearing on an
            // explicit Cancel.
            IsDirty = false;
            OnCloseRequested();
        }
        protected void RaiseCanCancelChanged()
        {
            _cancelCommand?.NotifyCanExecuteChanged();
        }

        public virtual bool CanUserAction(object obj)
        {
            return true;
        }
        public virtual void UserAction(object obj)
        {
            // A direct call obeys the same gate as the command binding.
            if (!CanUserAction(obj))
            {
                return;
            }

            if (obj != null)
            {
                LogUtil.AddLog($"CommandParameter: {obj}");
            }
        }
        protected void RaiseCanUserActionChanged()
        {
            _userActionCommand?.NotifyCanExecuteChanged();
        }

        public virtual void SetResult(DialogResultViewModel result)
        {
            // IsDirty is not cleared here, so a dirty dialog closed by picking a result reaches
            // the save prompt in OnCloseRequested.
            SelectedRestult = result;
            OnCloseRequested();
        }
        protected void RaiseSetResultChanged()
        {
            _resultCommand?.NotifyCanExecuteChanged();
        }

        protected override void OnCloseRequested()
        {
            // 확인을 받지않고 닫을 경우 처리
            if (IsOk == false)
            {
                if (IsDirty)
                {
                    DialogManager.ConfirmSaveIsDirty(this.Overlay);
                }
            }
            // IsDirty is reset whatever the prompt returns, so the base close handling sees a
            // clean state.
            IsDirty = false;
            base.OnCloseRequested();
        }
        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this.SelectedRestult = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
