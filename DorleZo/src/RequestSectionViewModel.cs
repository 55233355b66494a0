/*
 * Builds a request screen out of child section view models. The title section and the
 * text-contents section are created in the constructor with this view model as parent. The
 * sub-action and attached-file sections start null and are left for callers to assign. Each has a
 * visibility flag: the sub-action section is hidden by default and the attached-file section is
 * shown. Destroyed disposes the whole tree, and Dispose(true) disposes and then nulls each child
 * once.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace DorleZo
{
    public class RequestSectionViewModel : ViewModelBase
    {
        private RequestTitleSectionViewModel _requestTitleSectionVM;

        private TextContentsInputViewModel _contentsInputSectionVM;

        private bool _isSubActionSectionVisible = false;
        /// <summary>
        /// Typed as ViewModelBase, so any view model can be placed in the sub-action slot; it is
        /// disposed together with the rest.
        /// </summary>
        private ViewModelBase _subActionSectionVM;

        /// <summary>
        /// Starts visible even though AttatchedInputSectionVM is null until something assigns it.
        /// </summary>
        private bool _isAttatchedInputSectionVisible = true;
        private FileItemsViewModel _attatchedInputSectionVM;



        /// <summary>
        /// Only the title and contents sections exist after construction; the other two sections
        /// stay null.
        /// </summary>
        public RequestSectionViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            RequestTitleSectionVM = new RequestTitleSectionViewModel(this);
            ContentsInputSectionVM = new TextContentsInputViewModel(this);
        }

        public RequestTitleSectionViewModel RequestTitleSectionVM
        {
            get => _requestTitleSectionVM;
            set => SetProperty(ref _requestTitleSectionVM, value);
        }
        public TextContentsInputViewModel ContentsInputSectionVM
        {
            get => _contentsInputSectionVM;
            set => SetProperty(ref _contentsInputSectionVM, value);
        }

        public bool IsSubActionSectionVisible
        {
            get => _isSubActionSectionVisible;
            set => SetProperty(ref _isSubActionSectionVisible, value);
        }
        public ViewModelBase SubActionSectionVM
        {
            get => _subActionSectionVM;
            set => SetProperty(ref _subActionSectionVM, value);
        }
        public bool IsAttatchedInputSectionVisible
        {
            get => _isAttatchedInputSectionVisible;
            set => SetProperty(ref _isAttatchedInputSectionVisible, value);
        }
        public FileItemsViewModel AttatchedInputSectionVM
        {
            get => _attatchedInputSectionVM;
            set => SetProperty(ref _attatchedInputSectionVM, value);
        }



        #region # 기본폼 메서드

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        #endregion

        public override void Destroyed()
        {
            // Disposal comes before base teardown, so the children are released first.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue keeps the children from being disposed twice.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    RequestTitleSectionVM?.Dispose();
                    RequestTitleSectionVM = null;

                    ContentsInputSectionVM?.Dispose();
                    ContentsInputSectionVM = null;

                    // The ?. calls skip sections that were never assigned, which is the case for
                    // these two unless a caller set them.
                    SubActionSectionVM?.Dispose();
                    SubActionSectionVM = null;

                    AttatchedInputSectionVM?.Dispose();
                    AttatchedInputSectionVM = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
