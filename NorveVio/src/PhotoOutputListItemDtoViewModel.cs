/*
 * Holds one photo-sheet entry for a periodic photo export: customer identifiers, address, a note,
 * and the attached photo files with their captions and names. Setting MngType looks up a fixed
 * pair of photo captions for three meter-management types in fileTitleByMngTypeDict, then sets
 * AttatchedPhotoFileTitleList and a matching Title. Any other type gets an empty caption list and
 * keeps its current Title. The localized title labels come from Res. Disposal disposes each
 * attached FileInfoViewModel and drops the list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// 기간별사진저장 사진대지 항목 DTO VM
    /// </summary>
    public class PhotoOutputListItemDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Each mapped type has exactly two captions. These list objects are handed to
        /// AttatchedPhotoFileTitleList by reference, so editing that list also changes the entry
        /// stored here.
        /// </summary>
        private readonly Dictionary<MngType, List<string>> fileTitleByMngTypeDict = new() {
            {
                MngType.계량기관리_신규설치, 
                ["계량기 정보(설치지침_기물번호)", "계량기 전경(설치환경 전경)"]
            },
            {
                MngType.계량기관리_교체설치,
                ["작업 전(철거지침_기물번호)", "작업 후(설치지침_기물번호) "]
            },
            {
                MngType.계량기관리_폐전작업, 
                ["철거 전(철거 계량기)", "철거 후(철거지침_기물번호)"]
            }
        };

        public PhotoOutputListItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI ="기간별사진저장 사진대지 항목 DTO VM";
        }

        #region Title   <<---
        /// <summary>
        /// Stays "사진대지" until a mapped MngType is set.
        /// </summary>
        private string _title = "사진대지";
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        #endregion
        #region MngType   <<---
        private MngType _mngType = MngType.NONE;
        public MngType MngType
        {
            get { return _mngType; }
            set
            {
                // Runs only when the value changes, so setting the same type again does not reset
                // Title or the caption list.
                if (SetProperty(ref _mngType, value))
                {
                    // Unmapped types such as MngType.NONE clear the captions and return before
                    // Title is set. For example, changing from 계량기관리_교체설치 to NONE leaves Title as
                    // "사진대지(교체)".
                    if (fileTitleByMngTypeDict.TryGetValue(_mngType, out var titles) == false || titles.IsNullOrEmpty())
                    {
                        AttatchedPhotoFileTitleList = [];
                        return;
                    }
                    AttatchedPhotoFileTitleList = titles;
                        
                    // The arms cover the same three types as the dictionary, and each gets its own
                    // sheet title.
                    var title = _mngType switch
                    {
                        MngType.계량기관리_신규설치 => "사진대지(신설)",
                        MngType.계량기관리_교체설치 => "사진대지(교체)",
                        MngType.계량기관리_폐전작업 => "사진대지(폐전)",
                        _ => "사진대지"
                    };

                    Title = title;
                }
            }
        }
        #endregion

        #region SuyPkMain   <<---
        private string? _suyPkMain = "";
        public string? SuyPkMain
        {
            get { return _suyPkMain; }
            set { SetProperty(ref _suyPkMain, value); }
        }
        #endregion

        #region MaintenanceKey <<---
        private string? _maintenanceKey = "";
        public string? MaintenanceKey
        {
            get { return _maintenanceKey; }
            set { SetProperty(ref _maintenanceKey, value); }
        }
        #endregion

        #region SuyonggaManagementNumberTitle <<---
        /// <summary>
        /// Both number titles start from localized resource strings and can be overwritten per
        /// entry.
        /// </summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        /// <summary>
        /// 수용가 번호 타이틀.
        /// </summary>
        public string SuyonggaManagementNumberTitle
        {
            get { return _suyonggaManagementNumberTitle; }
            set { SetProperty(ref _suyonggaManagementNumberTitle, value); }
        }

        #endregion
        #region CustomerNumberTitle <<---
        private string _customerNumberTitle = Res.common_CustomerNumber;
        public string CustomerNumberTitle
        {
            get { return _customerNumberTitle; }
            set { SetProperty(ref _customerNumberTitle, value); }
        }
        #endregion

        #region SuyonggaManagementNumber <<---
        private string? _suyonggaManagementNumber = "";
        public string? SuyonggaManagementNumber
        {
            get { return _suyonggaManagementNumber; }
            set { SetProperty(ref _suyonggaManagementNumber, value); }
        }
        #endregion

        #region SuyonggaNumber <<---
        private string? _suyonggaNumber = "";
        public string? SuyonggaNumber
        {
            get { return _suyonggaNumber; }
            set { SetProperty(ref _suyonggaNumber, value); }
        }
        #endregion
        #region CustomerNumber <<---
        private string? _customerNumber = "";
        public string? CustomerNumber
        {
            get { return _customerNumber; }
            set { SetProperty(ref _customerNumber, value); }
        }
        #endregion

        #region SiGunGu <<---
        private string? _siGunGu = "";
        public string? SiGunGu
        {
            get { return _siGunGu; }
            set { SetProperty(ref _siGunGu, value); }
        }
        #endregion

        #region SuyAddr1 <<---
        private string? _suyAddr1 = "";
        public string? SuyAddr1
        {
            get { return _suyAddr1; }
            set { SetProperty(ref _suyAddr1, value); }
        }
        #endregion

        #region SuyAddr2 <<---
        private string? _suyAddr2 = "";
        public string? SuyAddr2
        {
            get { return _suyAddr2; }
            set { SetProperty(ref _suyAddr2, value); }
        }
        #endregion

        #region Note <<---
        private string? _note;
        public string? Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }
        #endregion

        #region AttatchedPhotoFileInfoList <<---
        /// <summary>
        /// The entry owns these file view models and disposes each of them in Dispose.
        /// </summary>
        private List<FileInfoViewModel>? _attatchedPhotoFileInfoList = [];
        public List<FileInfoViewModel>? AttatchedPhotoFileInfoList
        {
            get { return _attatchedPhotoFileInfoList; }
            set { SetProperty(ref _attatchedPhotoFileInfoList, value); }
        }
        #endregion

        #region AttatchedPhotoFileTitleList <<---
        /// <summary>
        /// Set only through MngType here; no code in this class keeps the caption, name and file
        /// lists the same length.
        /// </summary>
        private List<string>? _attatchedPhotoFileTitleList = [];
        public List<string>? AttatchedPhotoFileTitleList
        {
            get { return _attatchedPhotoFileTitleList; }
            set { SetProperty(ref _attatchedPhotoFileTitleList, value); }
        }
        #endregion

        #region AttatchedPhotoFileNameList <<---
        /// <summary>
        /// Starts empty; no code in this class fills it.
        /// </summary>
        private List<string>? _attatchedPhotoFileNameList = [];
        public List<string>? AttatchedPhotoFileNameList
        {
            get { return _attatchedPhotoFileNameList; }
            set { SetProperty(ref _attatchedPhotoFileNameList, value); }
        }
        #endregion

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #region IDisposable support
        /// <summary>
        /// base.Dispose() runs before base.Destroyed(), so the attached files are released before
        /// the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();

            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                        // Cleanup runs only for a non-empty list; an empty list is left as it is,
                        // non-null.
                        if (AttatchedPhotoFileInfoList.IsNullOrEmpty() == false)
                        {
                            foreach (var item in AttatchedPhotoFileInfoList!)
                            {
                                // Null items in the list are skipped.
                                item?.Dispose();
                            }
                            AttatchedPhotoFileInfoList?.Clear();
                            // Setting null through the property raises a change notification, so
                            // bound views drop the list.
                            AttatchedPhotoFileInfoList = null;
                        }
                }
            }
            // The base is called on every call, even after this level has already disposed.
            base.Dispose(disposing);
        }
        #endregion
    }
}
