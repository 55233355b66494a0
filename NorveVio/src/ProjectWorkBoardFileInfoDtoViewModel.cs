using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 업무 게시판 파일 정보 VM DTO 입니다.
    /// </summary>
	public class ProjectWorkBoardFileInfoDtoViewModel : FileInfoViewModel
	{
        #region 필드
        /// <summary>
        /// Starts as an empty string, not null, so a copy made by the single-argument From carries
        /// "" until a key is set.
        /// </summary>
        private string _workBoardKey = "";
        #endregion

        #region 생성자
        /// <summary>
        /// 업무 게시판 파일 정보 VM DTO 생성자입니다.
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ProjectWorkBoardFileInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "업무게시판 첨부파일정보 DTO  VM";
        }
        #endregion

        #region 속성
       /// <summary>
       /// 업무 게시판 키
       /// </summary>
        public string WorkBoardKey
        {
            get => _workBoardKey;
            set => SetProperty(ref _workBoardKey, value);
        }
        #endregion

        #region 메서드
        /// <summary>
		/// 뷰모델을 초기화합니다.
		/// </summary>
		/// <remarks>
		/// 서비스 호출 인터페이스로 호출된 함수의 이름을 확인하려면 <see cref="CallerMemberNameAttribute"/> 특성 형식을 지정합니다.
		/// </remarks>
		/// <param name="caller">필수 항목은 입력하지 않습니다. 이 값은 서비스 호출 함수에서 자동으로 제공됩니다.</param>
		public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 비동기 방식으로 필수 리소스를 불러옵니다. 
        /// </summary>
        /// <remarks>
        /// 서비스 호출 인터페이스로 호출된 함수의 이름을 확인하려면 <see cref="CallerMemberNameAttribute"/> 특성을 사용합니다.
        /// </remarks>
        /// <param name="loadParam">필수 항목은 입력하지 않습니다. 이 값은 서비스 호출 함수에서 자동으로 제공됩니다.</param>
        /// <param name="caller">필수 항목은 입력하지 않습니다. 이 값은 서비스 호출 함수에서 자동으로 제공됩니다.</param>
        /// <returns>리소스 로드 작업에 대한 핸들을 반환합니다.</returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 현 VM 리소스를 소거합니다.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 리소스 후처리 함수입니다.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// 파일 첨부뷰모델 정보를 복사해 프로젝트용 업무 파일 첨부정보를 반환합니다.
        /// </summary>
        /// <param name="fileInfoDtoViewModel"></param>
        /// <returns></returns>
        public static ProjectWorkBoardFileInfoDtoViewModel? From(FileInfoViewModel fileInfoDtoViewModel)
        {
            // A null source gives null rather than an exception, unlike a bad key in the
            // two-argument overload.
            if (fileInfoDtoViewModel == null)
            {
                return null;
            }

            // Values are read from the DeepCopy result, not from the source itself. A null copy
            // makes this overload return null as well.
            var copiedDtoViewModel = fileInfoDtoViewModel.DeepCopy();
            if (copiedDtoViewModel == null)
            {
                return null;
            }

            // Only the members listed below are carried over. Any other member keeps what the
            // constructor gives it, and the new instance has no parent.
            return new ProjectWorkBoardFileInfoDtoViewModel(null)
            {
                SaveTime = copiedDtoViewModel.SaveTime,
                SaveUserID = copiedDtoViewModel.SaveUserID,
                ModifyTime = copiedDtoViewModel.ModifyTime,
                ModifyUserID = copiedDtoViewModel.ModifyUserID,
                SaveUserInfo = copiedDtoViewModel.SaveUserInfo,
                ModifyUserInfo = copiedDtoViewModel.ModifyUserInfo,

                // 파일 정보 
                SetType = copiedDtoViewModel.SetType,
                FileKey = copiedDtoViewModel.FileKey,
                FileID = copiedDtoViewModel.FileID,
                FileIndex = copiedDtoViewModel.FileIndex,
                MaxFileIndex = copiedDtoViewModel.MaxFileIndex,
                FileName = copiedDtoViewModel.FileName,
                DisplayName = copiedDtoViewModel.DisplayName,
                FileSize = copiedDtoViewModel.FileSize,
                FileType = copiedDtoViewModel.FileType,
                FileData = copiedDtoViewModel.FileData,
                Memo = copiedDtoViewModel.Memo,
            };
        }

        /// <summary>
        /// 파일 첨부뷰모델 정보에 업무키를 추가해 파일 정보의 프로젝트용 업무 파일 첨부정보를 반환합니다.
        /// </summary>
        /// <param name="fileInfoDtoViewModel">표준 첨부파일 정보</param>
        /// <param name="workBoardKey">업무게시판 키</param>
        /// <returns>생성된 업무파일첨부정보 뷰모델</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static ProjectWorkBoardFileInfoDtoViewModel? From(FileInfoViewModel fileInfoDtoViewModel, string workBoardKey)
        {
            // Null, empty and whitespace-only keys all throw. The check runs before the source is
            // looked at, so a bad key throws even when the source is null.
            if (string.IsNullOrWhiteSpace(workBoardKey))
            {
                throw new ArgumentNullException(nameof(workBoardKey));
            }

            // When the source is null or cannot be copied, a blank instance holding only the key
            // is returned, so this overload never returns null.
            var viewModel = From(fileInfoDtoViewModel);
            if(viewModel == null)
            {
                return new ProjectWorkBoardFileInfoDtoViewModel(null)
                {
                    WorkBoardKey = workBoardKey
                };
            }
            // The key is set after copying because the copy leaves it as "".
            viewModel.WorkBoardKey = workBoardKey;
            return viewModel;
        }
        #endregion
    }
}
