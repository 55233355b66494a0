/*
 * Carries one project board post for display and editing, with its identifiers, project, billing
 * base month, title, content, kind and attached files. Assigning AttachedFileInfoList recomputes
 * AttachedFileCount and AttachedFileNameListDisplay from that list, so both derived values follow
 * whatever list was set last. The static From builds a second instance from an existing one, field
 * by field, and gives it its own collection filled from the source's file list.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static LanvoRix.Util;

namespace NorveVio
{
    /// <summary>
    /// 사업게시물항목 DTO  VM
    /// </summary>
    public class ProjectWorkBoardItemDtoViewModel : ServiceBaseViewModel
    {
        #region [Constructors]

        /// <summary>
        /// parentViewModel is optional and goes straight to ServiceBaseViewModel; From passes the
        /// source's ParentViewModel here.
        /// </summary>
        public ProjectWorkBoardItemDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업게시물항목 DTO  VM";
        }

        #endregion [Constructors]

        #region [Properties]

        private SetType _itemSetType;
        /// <summary> 항목 SetType </summary> 
        public SetType ItemSetType
        {
            get { return _itemSetType; }
            set { SetProperty(ref _itemSetType, value); }
        }

        private int _workBoardId;
        /// <summary> 사업게시물Id </summary>
        public int WorkBoardId
        {
            get { return _workBoardId; }
            set { SetProperty(ref _workBoardId, value); }
        }

        /// <summary>
        /// Each new instance starts with its own key from Util.CreateUniqueKeyOnUUID. A later
        /// assignment replaces it, as From does.
        /// </summary>
        private string _workBoardKey = Util.CreateUniqueKeyOnUUID();
        /// <summary> 사업게시물 Key </summary>
        public string WorkBoardKey
        {
            get { return _workBoardKey; }
            set { SetProperty(ref _workBoardKey, value); }
        }

        private int _projectId;
        /// <summary> 사업Id </summary>
        public int ProjectId
        {
            get { return _projectId; }
            set { SetProperty(ref _projectId, value); }
        }

        private string _projectName;
        /// <summary> 사업명 </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { SetProperty(ref _projectName, value); }
        }

        private DateTime _baseYearMonth;
        /// <summary> 기준 연월(대금청구기준 연월)  </summary>
        public DateTime BaseYearMonth
        {
            get { return _baseYearMonth; }
            set { SetProperty(ref _baseYearMonth, value); }
        }

        private string _title;
        /// <summary> 제목 </summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _content;
        /// <summary> 내용 </summary>
        public string Content
        {
            get { return _content; }
            set { SetProperty(ref _content, value); }
        }

        private WorkBoardType _workBoardItemType;
        /// <summary> 사업 게시물 종류 </summary>
        public WorkBoardType WorkBoardItemType
        {
            get { return _workBoardItemType; }
            set { SetProperty(ref _workBoardItemType, value); }
        }

        private int _attachedFileCount;
        /// <summary> 첨부파일수 </summary>
        public int AttachedFileCount
        {
            get { return _attachedFileCount; }
            set { SetProperty(ref _attachedFileCount, value); }
        }

        private IEnumerable<FileInfoViewModel> _attachedFileInfoList;
        /// <summary> 첨부 파일정보 리스트 </summary>
        public IEnumerable<FileInfoViewModel> AttachedFileInfoList
        {
            get { return _attachedFileInfoList; }
            set 
            { 
                // The list is stored first, and the derived values are then recomputed on every
                // assignment, whatever SetProperty returns.
                SetProperty(ref _attachedFileInfoList, value);
                // A null or empty list resets the count to 0 and the display text to an empty
                // string.
                if(_attachedFileInfoList.IsNullOrEmpty())
                {
                    AttachedFileCount = 0;
                    AttachedFileNameListDisplay = "";
                }
                else
                {
                    // The count comes from enumerating the assigned sequence.
                    AttachedFileCount = _attachedFileInfoList.Count();
                    if ( AttachedFileCount == 0 )
                    {
                        AttachedFileNameListDisplay = "";
                    }
                    else if ( AttachedFileCount == 1)
                    {
                        // With one file, the display is its FileName. When FileName is null or
                        // whitespace, the NAME display attribute of its FileType is shown instead.
                        AttachedFileNameListDisplay = _attachedFileInfoList.Select(i => String.IsNullOrWhiteSpace(i.FileName) ? i.FileType.GetDisplayAttributeInfo(DisplayAttrType.NAME) : i.FileName).First();
                    }
                    else
                    {
                        // With several files, the same name-or-type choice is made for each item
                        // in list order. For example, files named a.pdf and b.png give a.pdf and
                        // b.png on separate lines.
                        var joinedText = _attachedFileInfoList.Select(i => String.IsNullOrWhiteSpace(i.FileName) ? i.FileType.GetDisplayAttributeInfo(DisplayAttrType.NAME) : i.FileName);
                        // Names are separated by Environment.NewLine, so the display holds one
                        // name per line on the running platform.
                        AttachedFileNameListDisplay = String.Join($"{Environment.NewLine}", joinedText);
                    }
                }
            }
        }

        private string _attachedFileNameListDisplay = "";
        /// <summary> 첨부파일 명 Display용</summary>
        public string AttachedFileNameListDisplay
        {
            get { return _attachedFileNameListDisplay; }
            set { SetProperty(ref _attachedFileNameListDisplay, value); }
        }

        #endregion [Properties]

        #region [Methods]
        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// 비동기 로드 
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        public override System.Threading.Tasks.Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 사업게시물항목 DTO 생성
        /// </summary>
        /// <param name="self">원본 항목</param>
        /// <returns>생성된 DTO</returns>
        public static ProjectWorkBoardItemDtoViewModel From(ProjectWorkBoardItemDtoViewModel self)
        {
            // A null source throws ArgumentNullException before anything is built.
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // The copy is created under the same parent view model as the source.
            ProjectWorkBoardItemDtoViewModel result = new ProjectWorkBoardItemDtoViewModel(self.ParentViewModel);
            result.SaveUserID = self.SaveUserID;
            result.SaveUserSequenceID = self.SaveUserSequenceID;
            result.SaveTime = self.SaveTime;
            result.SaveUserInfo = self.SaveUserInfo;
            result.ModifyTime = self.ModifyTime;
            result.ModifyUserID = self.ModifyUserID;
            result.ModifyUserSequenceID = self.ModifyUserSequenceID;
            result.ModifyUserInfo = self.ModifyUserInfo;
            result.EditMode = self.EditMode;
            result.ItemSetType = self.ItemSetType;
            result.WorkBoardId = self.WorkBoardId;
            // Overwrites the key the copy generated in its field initializer, so both instances
            // carry the same WorkBoardKey.
            result.WorkBoardKey = self.WorkBoardKey;
            result.ProjectId = self.ProjectId;
            result.ProjectName = self.ProjectName;
            result.BaseYearMonth = self.BaseYearMonth;
            result.Title = self.Title;
            result.Content = self.Content;
            result.WorkBoardItemType = self.WorkBoardItemType;
            // These two are copied here but are recomputed when AttachedFileInfoList is assigned
            // below. They keep the copied values only when the source list is null, because the
            // setter then never runs.
            result.AttachedFileCount = self.AttachedFileCount;
            result.AttachedFileNameListDisplay = self.AttachedFileNameListDisplay;

            if (self.AttachedFileInfoList != null)
            {
                // The copy gets a new ObservableCollection, filled through AddRange from a ToList
                // snapshot of the source list. Adding to or removing from one collection therefore
                // does not change the other's membership.
                var fileInfos = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
                fileInfos.AddRange(self.AttachedFileInfoList.ToList());
                result.AttachedFileInfoList = fileInfos;
            }

            return result;
        }


        #endregion [Methods]
    }
}
