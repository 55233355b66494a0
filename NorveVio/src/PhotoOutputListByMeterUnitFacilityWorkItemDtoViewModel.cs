/*
 * Holds one entry of a photo sheet for meter and facility work. It carries the customer and
 * address fields shown on the sheet, a note, and lists of attached photo files, their titles and
 * their names. Setting MngType looks up the expected photo captions for that type in a fixed
 * dictionary. For a mapped type it also sets Title to the matching sheet heading. An unmapped type
 * gets an empty caption list and keeps its current title. Disposal disposes every attached
 * FileInfoViewModel and then drops the list.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class PhotoOutputListByMeterUnitFacilityWorkItemDtoViewModel : ServiceBaseViewModel
    {
        #region 속성

        /// <summary>
        /// Five MngType keys map to two photo captions each, for the before and after or info and
        /// overview shots. Any other MngType produces no captions. The dictionary is an instance
        /// field, so each entry view model has its own lists.
        /// </summary>
        Dictionary<MngType, List<string>> fileTitleByMngTypeDict = new()
        {
			#region 147.계량기/설치 / 148.계량기/철거/폐전 / 149.계량기/철거/폐공 / 216.계량기/설치/중량미터 / 217.계량기/철거/폐전/중량미터 / 141.계량기함 / 142.앵글밸브

			{ MngType.계량기관리_신규설치, ["계량기 정보(설치지침_기물번호)", "계량기 전경(설치환경 전경)"] },
            { MngType.계량기관리_교체설치, ["작업 전(철거지침_기물번호)", "작업 후(설치지침_기물번호) "] },

            { MngType.계량기관리_폐전작업, ["철거 전(철거 계량기)", "철거 후(철거지침_기물번호)"] },

            { MngType.설비_함_교체, ["작업전", "작업후"] },
            { MngType.설비_밸브_교체, ["작업전", "작업후"] },

            #endregion // 147.계량기/설치 / 148.계량기/철거/폐전 / 149.계량기/철거/폐공 / 216.계량기/설치/중량미터 / 217.계량기/철거/폐전/중량미터 / 141.계량기함 / 142.앵글밸브
		};

        /// <summary>
        /// Default heading, kept when MngType is set to a type that has no entry in the dictionary.
        /// </summary>
        string _title = "사진대지";
        public string Title
        {
            get { return _title; }
            set
            {
                SetProperty(ref _title, value);
            }
        }

        /// <summary>
        /// Not touched by the MngType setter, so it keeps this default until a caller assigns it.
        /// </summary>
        string _facilityType = "앵글밸브";
        public string FacilityType
        {
            get { return _facilityType; }
            set
            {
                SetProperty(ref _facilityType, value);
            }
        }

        MngType _mngType = MngType.NONE;
        public MngType MngType
        {
            get { return _mngType; }
            set
            {
                // The caption and title logic runs only when the value actually changes, so
                // setting the same MngType again leaves any edited captions alone.
                if (SetProperty(ref _mngType, value))
                {
                    // TryGetValue leaves fileTitleList null when the key is missing. Its return
                    // value is ignored because the null check below covers that case.
                    fileTitleByMngTypeDict.TryGetValue(_mngType, out var fileTitleList);

                    // A missing key and an empty list both take this branch. It assigns a new
                    // empty list and returns before Title is touched. For example, switching from
                    // 계량기관리_신규설치 to NONE empties the captions but leaves Title as "사진대지(신설)".
                    if (fileTitleList.IsNullOrEmpty())
                    {
                        AttatchedPhotoFileTitleList = new();
                        return;
                    }

                    // Assigns the dictionary's own list instance, not a copy. Editing
                    // AttatchedPhotoFileTitleList therefore also changes the captions this
                    // instance would get if the same type were selected again.
                    AttatchedPhotoFileTitleList = fileTitleList;

                    // Only keys found in the dictionary reach this switch, and each of them has an
                    // arm. The _ arm is reached only if a key is added to the dictionary without a
                    // matching heading.
                    Title = _mngType switch
                    {
						#region 716.사진대지(신설)

						MngType.계량기관리_신규설치 => "사진대지(신설)",

						#endregion //716.사진대지(신설)

						#region 711.사진대지(교체)

						MngType.계량기관리_교체설치 => "사진대지(교체)",

						#endregion //711.사진대지(교체)

						#region 712.사진대지(폐전)

						MngType.계량기관리_폐전작업 => "사진대지(폐전)",

						#endregion //712.사진대지(폐전)

						#region 748.사진대지(계량기함)

						MngType.설비_함_교체 => "사진대지(계량기함)",

						#endregion //748.사진대지(계량기함)

						#region 749.사진대지(앵글밸브)

						MngType.설비_밸브_교체 => "사진대지(앵글밸브)",

						#endregion //749.사진대지(앵글밸브)

						_ => "사진대지",
                    };
                }
            }
        }

        string _suyPkMain = string.Empty;
        public string SuyPkMain
        {
            get { return _suyPkMain; }
            set
            {
                SetProperty(ref _suyPkMain, value);
            }
        }

        string _maintenanceKey = string.Empty;
        public string MaintenanceKey
        {
            get { return _maintenanceKey; }
            set
            {
                SetProperty(ref _maintenanceKey, value);
            }
        }

        /// <summary>
        /// Both title fields are read from the localized Res resources when the instance is
        /// created. They are not refreshed if the culture changes later.
        /// </summary>
        string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        public string SuyonggaManagementNumberTitle
        {
            get { return _suyonggaManagementNumberTitle; }
            set
            {
                SetProperty(ref _suyonggaManagementNumberTitle, value);
            }
        }

        string _customerNumberTitle = Res.common_CustomerNumber;
        public string CustomerNumberTitle
        {
            get { return _customerNumberTitle; }
            set
            {
                SetProperty(ref _customerNumberTitle, value);
            }
        }

        string _suyonggaManagementNumber = string.Empty;
        public string SuyonggaManagementNumber
        {
            get { return _suyonggaManagementNumber; }
            set
            {
                SetProperty(ref _suyonggaManagementNumber, value);
            }
        }

        string _suyonggaNumber = string.Empty;
        public string SuyonggaNumber
        {
            get { return _suyonggaNumber; }
            set
            {
                SetProperty(ref _suyonggaNumber, value);
            }
        }

        string _customerNumber = string.Empty;
        public string CustomerNumber
        {
            get { return _customerNumber; }
            set
            {
                SetProperty(ref _customerNumber, value);
            }
        }

        string _siGunGu = string.Empty;
        public string SiGunGu
        {
            get { return _siGunGu; }
            set
            {
                SetProperty(ref _siGunGu, value);
            }
        }

        string _suyAddr1 = string.Empty;
        public string SuyAddr1
        {
            get { return _suyAddr1; }
            set
            {
                SetProperty(ref _suyAddr1, value);
            }
        }

        string _suyAddr2 = string.Empty;
        public string SuyAddr2
        {
            get { return _suyAddr2; }
            set
            {
                SetProperty(ref _suyAddr2, value);
            }
        }

        /// <summary>
        /// The only string field without an initializer, so Note starts null rather than empty.
        /// </summary>
        string _note;
        public string Note
        {
            get { return _note; }
            set
            {
                SetProperty(ref _note, value);
            }
        }

        /// <summary>
        /// This view model owns the listed FileInfoViewModel instances and disposes them in
        /// Dispose.
        /// </summary>
        List<FileInfoViewModel> _attatchedPhotoFileInfoList = [];
        public List<FileInfoViewModel> AttatchedPhotoFileInfoList
        {
            get { return _attatchedPhotoFileInfoList; }
            set
            {
                SetProperty(ref _attatchedPhotoFileInfoList, value);
            }
        }

        List<string> _attatchedPhotoFileTitleList = [];
        public List<string> AttatchedPhotoFileTitleList
        {
            get { return _attatchedPhotoFileTitleList; }
            set
            {
                SetProperty(ref _attatchedPhotoFileTitleList, value);
            }
        }

        List<string> _attatchedPhotoFileNameList = [];
        public List<string> AttatchedPhotoFileNameList
        {
            get { return _attatchedPhotoFileNameList; }
            set
            {
                SetProperty(ref _attatchedPhotoFileNameList, value);
            }
        }

        #endregion //속성

        #region 생성자/소멸자

        public PhotoOutputListByMeterUnitFacilityWorkItemDtoViewModel(ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            WhoAmI = "계량기설비작업 사진대지 항목 DTO VM";
        }

        #endregion //생성자/소멸자

        #region 메서드

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Skips a null or empty list. Otherwise it disposes each item, passing over
                    // null entries, then clears the list and sets it to null. After disposal the
                    // property returns null, so code that reads it afterwards must check for that.
                    if (!AttatchedPhotoFileInfoList.IsNullOrEmpty())
                    {
                        foreach (var attatchedPhotoFileInfoVM in AttatchedPhotoFileInfoList)
                        {
                            attatchedPhotoFileInfoVM?.Dispose();
                        }
                        AttatchedPhotoFileInfoList?.Clear();
                        AttatchedPhotoFileInfoList = default;
                    }
                }
            }

            base.Dispose(disposing);
        }

        #endregion //메서드
    }
}
