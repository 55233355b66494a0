/*
 * Holds one division record as bindable properties and runs a cascading user picker from it.
 * Assigning UserList sets off a chain of setters. Its distinct Organization values become
 * DepartmentList, whose first entry becomes DepartmentSelected. That selection narrows UserList to
 * the distinct OrganizationSub values in DepartmentSubList, whose first entry becomes
 * DepartmentSubSelected. The matching users, sorted by UserName and headed by the dummy _userNone
 * entry, land in UserByDepartmentList. The four child collections are created on first read and
 * keep an id-keyed lookup in step with the items added to them, and Destroyed disposes the
 * instance before the base teardown runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    public class DivisionInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// The field initializer gives each instance its own key from
        /// LanvoRix.Util.CreateUniqueKeyOnUUID. The DivisionKey setter can replace it, and ToString
        /// prints it after Key:.
        /// </summary>
        private string _divisionKey = LanvoRix.Util.CreateUniqueKeyOnUUID();

        private int _divisionId;
        public int DivisionId
        {
            get => _divisionId;
            set => SetProperty(ref _divisionId, value);
        }

        public string DivisionKey
        {
            get => _divisionKey;
            set => SetProperty(ref _divisionKey, value);
        }

        private string _divisionName;
        public string DivisionName
        {
            get => _divisionName;
            set => SetProperty(ref _divisionName, value);
        }

        private string _divisionDesc;
        public string DivisionDesc
        {
            get => _divisionDesc;
            set => SetProperty(ref _divisionDesc, value);
        }

        private string _wTutCode;
        public string WTutCode
        {
            get => _wTutCode;
            set => SetProperty(ref _wTutCode, value);
        }

        private string _address;
        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        private string _roleDesc;
        public string RoleDesc
        {
            get => _roleDesc;
            set => SetProperty(ref _roleDesc, value);
        }

        private UserItemInfo _managerInfo;
        public UserItemInfo ManagerInfo
        {
            get => _managerInfo;
            set => SetProperty(ref _managerInfo, value);
        }

        private string _note;
        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        private bool _isUse;

        public bool IsUse
        {
            get => _isUse;
            set => SetProperty(ref _isUse, value);
        }

        /// <summary>
        /// Field initializers, _userNone included, run before this body, so UserSelected starts on
        /// the dummy entry rather than null.
        /// </summary>
        public DivisionInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업소 정보  DTO VM";

            UserSelected = _userNone; 
        }

        /// <summary>
        /// Starts as an empty sequence rather than null, so a binding can enumerate it before any
        /// users are loaded.
        /// </summary>
        private IEnumerable<string> _departmentList=Enumerable.Empty<string>();
        public IEnumerable<string> DepartmentList
        {
            get => _departmentList;
            // Cascades only when SetProperty returns true. An empty list sets DepartmentSelected
            // to null, and that setter then empties DepartmentSubList and everything below it.
            set
            {
                if (SetProperty(ref _departmentList, value))
                {
                    if (_departmentList.IsNullOrEmpty())
                    {
                        DepartmentSelected = null;
                    }
                    else
                    {
                        // The backing field is cleared without notification, so the next
                        // assignment is compared against null. If the first department has the
                        // same name as the old selection, it still goes through the cascade and
                        // the sub-list is rebuilt from the current UserList.
                        _departmentSelected = null;
                        DepartmentSelected = _departmentList.FirstOrDefault();
                    }
                }
            }
        }

        private string _departmentSelected;
        public string DepartmentSelected
        {
            get => _departmentSelected;
            set
            {
                // SetProperty stores the new value before the branch runs, so
                // DepartmentSubSelected can read DepartmentSelected when the rebuilt sub-list
                // selects its first entry.
                if (SetProperty(ref _departmentSelected, value))
                {
                    if (string.IsNullOrWhiteSpace(_departmentSelected))
                    {
                        DepartmentSubList = Enumerable.Empty<string>();
                    }
                    else
                    {
                        // This is a deferred query: it reads _departmentSelected and UserList each
                        // time it is enumerated, not only here. Example: users A (X, 1), B (X, 2)
                        // and C (Y, 1) with X selected give sub-departments 1 and 2.
                        DepartmentSubList = UserList.Where(i => i.Organization == _departmentSelected).Select(i => i.OrganizationSub).Distinct();
                    }
                }
            }
        }

        private IEnumerable<string> _departmentSubList = Enumerable.Empty<string>();
        public IEnumerable<string> DepartmentSubList
        {
            get => _departmentSubList;
            set
            {
                // Mirrors DepartmentList: an empty sub-list clears the sub-selection, and a
                // non-empty one selects its first entry.
                if (SetProperty(ref _departmentSubList, value))
                {
                    if (_departmentSubList.IsNullOrEmpty())
                    {
                        DepartmentSubSelected = null;
                    }
                    else
                    {
                        // Same reset as in DepartmentList, so an equal first sub-department still
                        // rebuilds UserByDepartmentList.
                        _departmentSubSelected = null;
                        DepartmentSubSelected = _departmentSubList.FirstOrDefault();
                    }
                }
            }
        }

        private string _departmentSubSelected;
        public string DepartmentSubSelected
        {
            get => _departmentSubSelected;
            set
            {
                if (SetProperty(ref _departmentSubSelected, value))
                {
                    // A null or whitespace sub-selection empties the user list, which also puts
                    // UserSelected back on the dummy entry.
                    if (string.IsNullOrWhiteSpace(_departmentSubSelected))
                    {
                        UserByDepartmentList = Enumerable.Empty<UserItemInfo>();
                    }
                    else
                    {
                        // Filters on both levels and materializes the result with ToList, so the
                        // result no longer follows later changes to UserList. With the example
                        // users, department X and sub-department 1 give [A].
                        UserByDepartmentList = UserList.Where(i => i.Organization == DepartmentSelected && i.OrganizationSub == _departmentSubSelected).OrderBy(i => i.UserName).ToList();
                    }
                }
            }
        }

        private IEnumerable<UserItemInfo> _userList = Enumerable.Empty<UserItemInfo>();
        public IEnumerable<UserItemInfo> UserList
        {
            get => _userList;
            set
            {
                // This is the entry point of the cascade. An empty list clears DepartmentList, and
                // with it everything below, and puts UserSelected back on _userNone. Otherwise,
                // the example users give the departments X and Y.
                if (SetProperty(ref _userList, value))
                {
                    if (_userList.IsNullOrEmpty())
                    {
                        DepartmentList = Enumerable.Empty<string>();
                        UserSelected= _userNone;

                    }
                    else
                    {
                        DepartmentList = _userList.Select(i => i.Organization).Distinct();
                    }
                }
            }
        }

        private IEnumerable<UserItemInfo> _userByDepartmentList = Enumerable.Empty<UserItemInfo>();
        public IEnumerable<UserItemInfo> UserByDepartmentList
        {
            get => _userByDepartmentList;
            set
            {
                // A non-empty value is not stored as given. It is copied into a new list headed by
                // _userNone, so [A] is stored as [_userNone, A] and UserSelected is left as it
                // was. An empty value is stored unchanged and resets UserSelected to _userNone.
                if(value.IsNullOrEmpty())
                {
                    SetProperty(ref _userByDepartmentList,value);

                    UserSelected = _userNone;
                    
                }
                else
                {
                    var listTemp = new List<UserItemInfo>();
                    listTemp.Add(_userNone);
                    listTemp.AddRange(value);
                    SetProperty(ref _userByDepartmentList, listTemp);
                }
            }

        }

        /// <summary>
        /// One placeholder per instance, flagged IsDummy and showing dashes for ID and name. It is
        /// the default UserSelected and the head of each non-empty UserByDepartmentList, and
        /// IsDummy lets callers tell it apart from real users.
        /// </summary>
        private readonly UserItemInfo _userNone = new UserItemInfo { IsDummy = true, UserID = "-----", UserName = "-----" };

        private UserItemInfo _userSelected;
        public UserItemInfo UserSelected
        {
            get => _userSelected;
            set => SetProperty(ref _userSelected, value);
        }

        /// <summary>
        /// The counters are plain values; nothing in this class derives them from the lists below,
        /// so whatever fills a list must set its counts too.
        /// </summary>
        private int _meterManCount;
        public int MeterManCount
        {
            get => _meterManCount;
            set => SetProperty(ref _meterManCount, value);
        }

        private int _meterManTotalCount;
        public int MeterManTotalCount
        {
            get => _meterManTotalCount;
            set => SetProperty(ref _meterManTotalCount, value);

        }

        private QuarelixObservableCollection<MeterManInfoDtoViewModel> _meterManList;
        public QuarelixObservableCollection<MeterManInfoDtoViewModel> MeterManList
        {
            // The collection is created on first read with IsKeyHashEnabled set and has no setter,
            // so one instance serves for the object's life. The handler passes each event's action
            // and its new items, as (MeterManId, item) pairs, to UpdateQuickSearchDictionary;
            // events without NewItems are not passed on.
            get
            {
                if (_meterManList == null)
                {
                    _meterManList = new QuarelixObservableCollection<MeterManInfoDtoViewModel>() { IsKeyHashEnabled = true };

                    _meterManList.CollectionChanged += (sender, e) =>
                    {
                        if (e.NewItems != null)
                        {
                            // A lazy Select over NewItems, evaluated only when
                            // UpdateQuickSearchDictionary enumerates it.
                            var insertList = e.NewItems.Cast<MeterManInfoDtoViewModel>().Select(i => (i.MeterManId, i));
                            _meterManList.UpdateQuickSearchDictionary(e.Action, insertList);
                        }
                    };
                }

                return _meterManList;
            }
        }

        private int _blockCount;
        public int BlockCount
        {
            get => _blockCount;
            set => SetProperty(ref _blockCount, value);
        }

        private int _blockTotalCount;
        public int BlockTotalCount
        {
            get => _blockTotalCount;
            set => SetProperty(ref _blockTotalCount, value);

        }

        private QuarelixObservableCollection<BlockInfoDtoViewModel> _blockList;
        public QuarelixObservableCollection<BlockInfoDtoViewModel> BlockList
        {
            // Same lazy creation and lookup upkeep as MeterManList, keyed by BlockId.
            get
            {
                if (_blockList == null)
                {
                    _blockList = new QuarelixObservableCollection<BlockInfoDtoViewModel>() { IsKeyHashEnabled = true };

                    _blockList.CollectionChanged += (sender, e) =>
                    {
                        if (e.NewItems != null)
                        {
                            var insertList = e.NewItems.Cast<BlockInfoDtoViewModel>().Select(i => (i.BlockId, i));
                            _blockList.UpdateQuickSearchDictionary(e.Action, insertList);
                        }
                    };
                }

                return _blockList;
            }
        }

        private int _districtByAdminCount;
        public int DistrictByAdminCount
        {
            get => _districtByAdminCount;
            set => SetProperty(ref _districtByAdminCount, value);
        }

        private int _districtByAdminTotalCount;
        public int DistrictByAdminTotalCount
        {
            get => _districtByAdminTotalCount;
            set => SetProperty(ref _districtByAdminTotalCount, value);

        }

        private QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> _districtByAdminList;
        public QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> DistrictByAdminList
        {
            // Keyed by LocGovId; this list and DistrictByLegalList keep separate lookups even
            // though both hold LocGovCodeInfoDtoViewModel items.
            get
            {
                if (_districtByAdminList == null)
                {
                    _districtByAdminList = new QuarelixObservableCollection<LocGovCodeInfoDtoViewModel>() { IsKeyHashEnabled = true };

                    _districtByAdminList.CollectionChanged += (sender, e) =>
                    {
                        if (e.NewItems != null)
                        {
                            var insertList = e.NewItems.Cast<LocGovCodeInfoDtoViewModel>().Select(i => (i.LocGovId, i));
                            _districtByAdminList.UpdateQuickSearchDictionary(e.Action, insertList);
                        }
                    };
                }

                return _districtByAdminList;
            }
        }

        private int _districtByLegalCount;
        public int DistrictByLegalCount
        {
            get => _districtByLegalCount;
            set => SetProperty(ref _districtByLegalCount, value);
        }

        private int _districtByLegalTotalCount;
        public int DistrictByLegalTotalCount
        {
            get => _districtByLegalTotalCount;
            set => SetProperty(ref _districtByLegalTotalCount, value);

        }

        private QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> _districtByLegalList;
        public QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> DistrictByLegalList
        {
            // Same pattern as DistrictByAdminList, with its own collection and LocGovId-keyed
            // lookup.
            get
            {
                if (_districtByLegalList == null)
                {
                    _districtByLegalList = new QuarelixObservableCollection<LocGovCodeInfoDtoViewModel>() { IsKeyHashEnabled = true };

                    _districtByLegalList.CollectionChanged += (sender, e) =>
                    {
                        if (e.NewItems != null)
                        {
                            var insertList = e.NewItems.Cast<LocGovCodeInfoDtoViewModel>().Select(i => (i.LocGovId, i));
                            _districtByLegalList.UpdateQuickSearchDictionary(e.Action, insertList);
                        }
                    };
                }

                return _districtByLegalList;
            }
        }

        public override string ToString()
        {
            // Joins the division fields into one line, and null strings print as nothing. Example:
            // name X and id 3 give "Name:X / ID:3 / Key:…", with each unset field left blank after
            // its label.
            return $"Name:{DivisionName} / ID:{DivisionId} / Key:{DivisionKey} / WTutCode:{WTutCode} / Address:{Address} / Role:{RoleDesc} / Desc:{DivisionDesc} / Note:{Note}";
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Passes the caller name on, so the base receives the member that called this override
            // rather than this override's own name.
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base task without awaiting it, so any failure surfaces to whoever awaits
            // the result.
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Disposes this instance first, then runs the base teardown.
            this.Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases nothing of its own; base.Dispose runs on every call whatever disposedValue
            // holds, so guarding against repeated disposal is left to the base.
            if(!disposedValue)
            {
                if(disposing)
                {                 
                }
            }

            base.Dispose(disposing);
        }

    }
}
