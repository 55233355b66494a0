/*
 * Holds the bindable state of one query filter: free-text fields, numeric keys, a year range, day
 * limits and up to three optional date ranges, all stored through SetProperty so change
 * notification is raised. Setting a value field derives a matching IsDirtyBy flag. For nine of the
 * ten text fields and for the three date switches, that flag's setter calls UpdateFilterItemStatus
 * with a label unless IsDirtyUpdateImplicitly is true. Turning a UseDate switch on or off rewrites
 * its active day limit, lower bound and start and end dates, and its Fixed and Visible switches
 * feed into it. StartDate keeps start and end ordered and within SelectableDayRangeMax by moving
 * EndDate, so the limit and EndDate must be current before StartDate is assigned.
 */
using LanvoRix;
using FensaTia;
using DorleZo;


namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {
        #region Property

        public double ControlItemWidth
        {
            get => _controlItemWidth;
            set => SetProperty(ref _controlItemWidth, value, nameof(ControlItemWidth));
        }

        /// <summary>
        /// The name list and DataChangedFilterItemCount are separate properties, and nothing in
        /// this part keeps one in step with the other.
        /// </summary>
        public List<string> DataChangedFilterItemNameList
        {
            get => _dataChangedFilterItemNameList;
            set => SetProperty(ref _dataChangedFilterItemNameList, value, nameof(DataChangedFilterItemNameList));
        }

        public int DataChangedFilterItemCount
        {
            get => _dataChangedFilterItemCount;
            set => SetProperty(ref _dataChangedFilterItemCount, value, nameof(DataChangedFilterItemCount));
        }



        /// <summary>
        /// Backing value from which QueryFilterGroupTitle is derived.
        /// </summary>
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set
            {
                // The title is rebuilt only when SetProperty returns true, so assigning the same
                // group again leaves a hand-set QueryFilterGroupTitle untouched.
                if (SetProperty(ref _queryFilterGroup, value, nameof(QueryFilterGroup)))
                {
                    QueryFilterGroupTitle = UtilExtensions.GetDisplayAttributeInfo(_queryFilterGroup, DisplayAttrType.NAME);
                }
            }
        }

        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value, nameof(AsCompanyRole));
        }

        public bool AsDeveloperRole
        {
            get => _asDeveloperRole;
            set => SetProperty(ref _asDeveloperRole, value, nameof(AsDeveloperRole));
        }

        /// <summary>
        /// Seeds the active day limit of all three date ranges from one value.
        /// </summary>
        public int DayRangeMax
        {
            get => _dayRangeMax;
            set
            {
                // The result of SetProperty is ignored, so the three limits below are overwritten
                // on every assignment, even an unchanged one. This discards any value a UseDate
                // switch put there. The Org values are not written, and those are what the UseDate
                // switches restore from.
                SetProperty(ref _dayRangeMax, value, nameof(DayRangeMax));

                // 최대 선택가능 일수에 표시할 일수를 설정한다.
                SelectableDayRangeMax = _dayRangeMax;

                #region DateTime Range2, Range3

                SelectableDayRangeMax2 = _dayRangeMax;

                SelectableDayRangeMax3 = _dayRangeMax;

                #endregion
            }
        }

        /// <summary>
        /// Active limit, in days, that StartDate enforces between start and end. int.MaxValue means
        /// no limit, and turning UseDate off stores exactly that value.
        /// </summary>
        public int SelectableDayRangeMax
        {
            get => _selectableDayRangeMax;
            set => SetProperty(ref _selectableDayRangeMax, value, nameof(SelectableDayRangeMax));
        }

        /// <summary>
        /// Limit that UseDate copies back into SelectableDayRangeMax when switched on and from
        /// which it derives DateTimeRangeStart. int.MinValue and int.MaxValue act as no-limit
        /// markers there.
        /// </summary>
        public int SelectableDayRangeMaxOrg
        {
            get => _selectableDayRangeMaxOrg;
            set => SetProperty(ref _selectableDayRangeMaxOrg, value, nameof(SelectableDayRangeMaxOrg));
        }

        /// <summary>
        /// Active limit for the second range, set by DayRangeMax and by UseDate2 in the same way as
        /// the first.
        /// </summary>
        public int SelectableDayRangeMax2
        {
            get => _selectableDayRangeMax2;
            set => SetProperty(ref _selectableDayRangeMax2, value, nameof(SelectableDayRangeMax2));
        }

        /// <summary>
        /// Restored into SelectableDayRangeMax2 when UseDate2 turns on; int.MinValue and
        /// int.MaxValue mark no limit.
        /// </summary>
        public int SelectableDayRangeMax2Org
        {
            get => _selectableDayRangeMax2Org;
            set => SetProperty(ref _selectableDayRangeMax2Org, value, nameof(SelectableDayRangeMax2Org));
        }

        public int SelectableDayRangeMax3
        {
            get => _selectableDayRangeMax3;
            set => SetProperty(ref _selectableDayRangeMax3, value, nameof(SelectableDayRangeMax3));
        }

        /// <summary>
        /// Restored into SelectableDayRangeMax3 when UseDate3 turns on; int.MinValue and
        /// int.MaxValue mark no limit.
        /// </summary>
        public int SelectableDayRangeMax3Org
        {
            get => _selectableDayRangeMax3Org;
            set => SetProperty(ref _selectableDayRangeMax3Org, value, nameof(SelectableDayRangeMax3Org));
        }

        /// <summary>
        /// Lower bound of the first range, written by UseDate when it turns on.
        /// </summary>
        public DateTime DateTimeRangeStart
        {
            get => _dateTimeRangeStart;
            set
            {
                // The year, month and day parts are cached only on an actual change, so they
                // always match the last distinct value stored.
                if (SetProperty(ref _dateTimeRangeStart, value, nameof(DateTimeRangeStart)))
                {
                    _startYear = _dateTimeRangeStart.Year;
                    _startMonth = _dateTimeRangeStart.Month;
                    _startDay = _dateTimeRangeStart.Day;
                }
            }
        }

        /// <summary>
        /// Upper bound of the first range, with the same cached date parts as DateTimeRangeStart.
        /// </summary>
        public DateTime DateTimeRangeEnd
        {
            get => _dateTimeRangeEnd;
            set
            {
                if (SetProperty(ref _dateTimeRangeEnd, value, nameof(DateTimeRangeEnd)))
                {
                    _endYear = _dateTimeRangeEnd.Year;
                    _endMonth = _dateTimeRangeEnd.Month;
                    _endDay = _dateTimeRangeEnd.Day;
                }
            }
        }

        /// <summary>
        /// Unlike the first range, the second and third range bounds cache no year, month or day
        /// parts. They are plain stored values.
        /// </summary>
        public DateTime DateTimeRangeStart2
        {
            get => _dateTimeRangeStart2;
            set => SetProperty(ref _dateTimeRangeStart2, value, nameof(DateTimeRangeStart2));
        }

        public DateTime DateTimeRangeEnd2
        {
            get => _dateTimeRangeEnd2;
            set => SetProperty(ref _dateTimeRangeEnd2, value, nameof(DateTimeRangeEnd2));
        }

        public DateTime DateTimeRangeStart3
        {
            get => _dateTimeRangeStart3;
            set => SetProperty(ref _dateTimeRangeStart3, value, nameof(DateTimeRangeStart3));
        }

        public DateTime DateTimeRangeEnd3
        {
            get => _dateTimeRangeEnd3;
            set => SetProperty(ref _dateTimeRangeEnd3, value, nameof(DateTimeRangeEnd3));
        }

        public DateTime InitDateTimeStart
        {
            get => _initDateTimeStart;
            set => SetProperty(ref _initDateTimeStart, value, nameof(InitDateTimeStart));
        }
        public DateTime InitDateTimeEnd
        {
            get => _initDateTimeEnd;
            set => SetProperty(ref _initDateTimeEnd, value, nameof(InitDateTimeEnd));
        }
        public DateTime InitDateTime2Start
        {
            get => _initDateTime2Start;
            set => SetProperty(ref _initDateTime2Start, value, nameof(InitDateTime2Start));
        }
        public DateTime InitDateTime2End
        {
            get => _initDateTime2End;
            set => SetProperty(ref _initDateTime2End, value, nameof(InitDateTime2End));
        }
        public DateTime InitDateTime3Start
        {
            get => _initDateTime3Start;
            set => SetProperty(ref _initDateTime3Start, value, nameof(InitDateTime3Start));
        }
        public DateTime InitDateTime3End
        {
            get => _initDateTime3End;
            set => SetProperty(ref _initDateTime3End, value, nameof(InitDateTime3End));
        }

        /// <summary>
        /// Both ends are clamped to at least 0, and each assignment rebuilds YearRange as the
        /// inclusive run from start to end.
        /// </summary>
        public int YearRangeStart
        {
            get => _yearRangeStart;
            set
            {
                // A negative year is stored as 0 instead of being rejected.
                if (value < 0)
                {
                    SetProperty(ref _yearRangeStart, 0, nameof(YearRangeStart));
                }
                else
                {
                    SetProperty(ref _yearRangeStart, value, nameof(YearRangeStart));
                }

                // Example: start 2020 and end 2024 give count 5, so YearRange is 2020 to 2024. End
                // 2019 gives count 0, an empty run. End 2018 gives count -1, and Enumerable.Range
                // throws ArgumentOutOfRangeException. When moving both ends upward, set
                // YearRangeEnd first.
                int range = YearRangeEnd - _yearRangeStart + 1;
                YearRange = Enumerable.Range(_yearRangeStart, range);
            }
        }

        /// <summary>
        /// Mirror of YearRangeStart; the same count rule applies, so when moving both ends
        /// downward, set YearRangeStart first.
        /// </summary>
        public int YearRangeEnd
        {
            get => _yearRangeEnd;
            set
            {
                if (value < 0)
                {
                    SetProperty(ref _yearRangeEnd, 0, nameof(YearRangeEnd));
                }
                else
                {
                    SetProperty(ref _yearRangeEnd, value, nameof(YearRangeEnd));
                }

                // This reads YearRangeStart through its getter. The start must already hold its
                // final value, or the run is built from the old start.
                int range = _yearRangeEnd - YearRangeStart + 1;
                YearRange = Enumerable.Range(YearRangeStart, range);
            }
        }

        public string QueryFilterGroupTitle
        {
            get => _queryFilterGroupTitle;
            set => SetProperty(ref _queryFilterGroupTitle, value, nameof(QueryFilterGroupTitle));
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value, nameof(IsSelected));
        }

        /// <summary>
        /// A key filter where any value of -1 or less means unset.
        /// </summary>
        public int Number
        {
            get => _number;
            set
            {
                if (SetProperty(ref _number, value, nameof(Number)))
                {
                    // Example: 0 marks the filter dirty and -1 clears it. The flag is only
                    // re-evaluated when the number actually changes.
                    if (_number > -1)
                    {
                        IsDirtyByNumber = true;
                        return;
                    }

                    IsDirtyByNumber = false;
                }
            }
        }

        /// <summary>
        /// Unlike the text flags, this flag's setter calls no status update.
        /// </summary>
        public bool IsDirtyByNumber
        {
            get => _isDirtyByNumber;
            set => SetProperty(ref _isDirtyByNumber, value, nameof(IsDirtyByNumber));
        }

        public string TextTitle
        {
            get => _textTitle;
            set => SetProperty(ref _textTitle, value, nameof(TextTitle));
        }

        /// <summary>
        /// Free-text filter whose flag, unlike the other text fields, triggers no status update.
        /// </summary>
        public string Text
        {
            get => _text;
            set
            {
                if (SetProperty(ref _text, value, nameof(Text)))
                {
                    // Null, empty and whitespace-only text all count as no filter.
                    if (string.IsNullOrWhiteSpace(_text))
                    {
                        IsDirtyByText = false;
                        return;
                    }

                    IsDirtyByText = true;
                }
            }
        }

        public bool IsDirtyByText
        {
            get => _isDirtyByText;
            set => SetProperty(ref _isDirtyByText, value, nameof(IsDirtyByText));
        }

        /// <summary>
        /// Same -1 sentinel rule as Number. IsDirtyById raises no status update either.
        /// </summary>
        public int ID
        {
            get => _id;
            set
            {
                if (SetProperty(ref _id, value, nameof(ID)))
                {
                    if (_id > -1)
                    {
                        IsDirtyById = true;
                        return;
                    }

                    IsDirtyById = false;
                }
            }
        }

        public bool IsDirtyById
        {
            get => _isDirtyById;
            set => SetProperty(ref _isDirtyById, value, nameof(IsDirtyById));
        }

        /// <summary>
        /// Same -1 sentinel rule as Number, so a cost of 0 counts as an active filter.
        /// </summary>
        public int Cost
        {
            get => _cost;
            set
            {
                if (SetProperty(ref _cost, value, nameof(Cost)))
                {
                    if (_cost > -1)
                    {
                        IsDirtyByCost = true;
                        return;
                    }

                    IsDirtyByCost = false;
                }
            }
        }

        public bool IsDirtyByCost
        {
            get => _isDirtyByCost;
            set => SetProperty(ref _isDirtyByCost, value, nameof(IsDirtyByCost));
        }

        /// <summary>
        /// Name, Title and Content report under fixed literal labels. The text fields after them
        /// report under their matching Title property.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                if (SetProperty(ref _name, value, nameof(Name)))
                {
                    // Whitespace-only input clears the flag, so the filter counts only when there
                    // is visible text.
                    if (string.IsNullOrWhiteSpace(_name))
                    {
                        IsDirtyByName = false;
                        return;
                    }

                    IsDirtyByName = true;
                }
            }
        }

        /// <summary>
        /// Flag changes set elsewhere still reach UpdateFilterItemStatus, but only on a real
        /// change: setting it to its current value calls nothing.
        /// </summary>
        public bool IsDirtyByName
        {
            get => _isDirtyByName;
            set
            {
                if (SetProperty(ref _isDirtyByName, value, nameof(IsDirtyByName)))
                {
                    // The flag value is passed on unchanged as the selected state.
                    bool isSelected = _isDirtyByName ? true : false;

                    // When IsDirtyUpdateImplicitly is true, the flag changes silently. Callers
                    // that set many fields at once can use this to avoid one status call per
                    // field.
                    if (IsDirtyUpdateImplicitly == false)
                    {
                        // The last argument is 1 in every status call in this part.
                        UpdateFilterItemStatus(isSelected, "이름", 1);
                    }
                }
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (SetProperty(ref _title, value, nameof(Title)))
                {
                    if (string.IsNullOrWhiteSpace(_title))
                    {
                        IsDirtyByTitle = false;
                        return;
                    }

                    IsDirtyByTitle = true;
                }
            }
        }

        /// <summary>
        /// Same reporting rule as IsDirtyByName, under its own fixed label.
        /// </summary>
        public bool IsDirtyByTitle
        {
            get => _isDirtyByTitle;
            set
            {
                if (SetProperty(ref _isDirtyByTitle, value, nameof(IsDirtyByTitle)))
                {
                    bool isSelected = _isDirtyByTitle ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, "제목", 1);
                    }
                }
            }
        }

        public string Content
        {
            get => _content;
            set
            {
                if (SetProperty(ref _content, value, nameof(Content)))
                {
                    if (string.IsNullOrWhiteSpace(_content))
                    {
                        IsDirtyByContent = false;
                        return;
                    }

                    IsDirtyByContent = true;
                }
            }
        }

        /// <summary>
        /// Same reporting rule as IsDirtyByName, under its own fixed label.
        /// </summary>
        public bool IsDirtyByContent
        {
            get => _isDirtyByContent;
            set
            {
                if (SetProperty(ref _isDirtyByContent, value, nameof(IsDirtyByContent)))
                {
                    bool isSelected = _isDirtyByContent ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, "내용", 1);
                    }
                }
            }
        }

        /// <summary>
        /// Label passed with the author flag. It must be assigned before Author changes, or the
        /// status call receives whatever the title held then, possibly null.
        /// </summary>
        public string AuthorTitle
        {
            get => _authorTitle;
            set => SetProperty(ref _authorTitle, value, nameof(AuthorTitle));
        }

        public string Author
        {
            get => _author;
            set
            {
                if (SetProperty(ref _author, value, nameof(Author)))
                {
                    if (string.IsNullOrWhiteSpace(_author))
                    {
                        IsDirtyByAuthor = false;
                        return;
                    }

                    IsDirtyByAuthor = true;
                }
            }
        }

        public bool IsDirtyByAuthor
        {
            get => _isDirtyByAuthor;
            set
            {
                if (SetProperty(ref _isDirtyByAuthor, value, nameof(IsDirtyByAuthor)))
                {
                    bool isSelected = _isDirtyByAuthor ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        // The label is read at call time, so renaming AuthorTitle later does not
                        // relabel an earlier report.
                        UpdateFilterItemStatus(isSelected, AuthorTitle, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Label for the address flag; the same ordering rule as AuthorTitle applies.
        /// </summary>
        public string AddressTitle
        {
            get => _addressTitle;
            set => SetProperty(ref _addressTitle, value, nameof(AddressTitle));
        }

        public string Address
        {
            get => _address;
            set
            {
                if (SetProperty(ref _address, value, nameof(Address)))
                {
                    if (string.IsNullOrWhiteSpace(_address))
                    {
                        IsDirtyByAddress = false;
                        return;
                    }

                    IsDirtyByAddress = true;
                }
            }
        }

        public bool IsDirtyByAddress
        {
            get => _isDirtyByAddress;
            set
            {
                if (SetProperty(ref _isDirtyByAddress, value, nameof(IsDirtyByAddress)))
                {
                    bool isSelected = _isDirtyByAddress ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, AddressTitle, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Label for the memo flag; it must be set before Memo changes.
        /// </summary>
        public string MemoTitle
        {
            get => _memoTitle;
            set => SetProperty(ref _memoTitle, value, nameof(MemoTitle));
        }

        public string Memo
        {
            get => _memo;
            set
            {
                if (SetProperty(ref _memo, value, nameof(Memo)))
                {
                    if (string.IsNullOrWhiteSpace(_memo))
                    {
                        IsDirtyByMemo = false;
                        return;
                    }

                    IsDirtyByMemo = true;
                }
            }
        }

        public bool IsDirtyByMemo
        {
            get => _isDirtyByMemo;
            set
            {
                if (SetProperty(ref _isDirtyByMemo, value, nameof(IsDirtyByMemo)))
                {
                    bool isSelected = _isDirtyByMemo ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, MemoTitle, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Label for the reason flag; it must be set before Reason changes.
        /// </summary>
        public string ReasonTitle
        {
            get => _reasonTitle;
            set => SetProperty(ref _reasonTitle, value, nameof(ReasonTitle));
        }

        public string Reason
        {
            get => _reason;
            set
            {
                if (SetProperty(ref _reason, value, nameof(Reason)))
                {
                    if (string.IsNullOrWhiteSpace(_reason))
                    {
                        IsDirtyByReason = false;
                        return;
                    }

                    IsDirtyByReason = true;
                }
            }
        }

        public bool IsDirtyByReason
        {
            get => _isDirtyByReason;
            set
            {
                if (SetProperty(ref _isDirtyByReason, value, nameof(IsDirtyByReason)))
                {
                    bool isSelected = _isDirtyByReason ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, ReasonTitle, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Label for the remark flag; it must be set before Remark changes.
        /// </summary>
        public string RemarkTitle
        {
            get => _remarkTitle;
            set => SetProperty(ref _remarkTitle, value, nameof(RemarkTitle));
        }

        public string Remark
        {
            get => _remark;
            set
            {
                if (SetProperty(ref _remark, value, nameof(Remark)))
                {
                    if (string.IsNullOrWhiteSpace(_remark))
                    {
                        IsDirtyByRemark = false;
                        return;
                    }

                    IsDirtyByRemark = true;
                }
            }
        }

        public bool IsDirtyByRemark
        {
            get => _isDirtyByRemark;
            set
            {
                if (SetProperty(ref _isDirtyByRemark, value, nameof(IsDirtyByRemark)))
                {
                    bool isSelected = _isDirtyByRemark ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, RemarkTitle, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Title text only. No value field or dirty flag is paired with it here.
        /// </summary>
        public string RemarkContentTitle
        {
            get => _remarkContentTitle;
            set => SetProperty(ref _remarkContentTitle, value, nameof(RemarkContentTitle));
        }

        /// <summary>
        /// Label for the file-name flag; it must be set before FileName changes.
        /// </summary>
        public string FileNameTitle
        {
            get => _fileNameTitle;
            set => SetProperty(ref _fileNameTitle, value, nameof(FileNameTitle));
        }

        public string FileName
        {
            get => _fileName;
            set
            {
                if (SetProperty(ref _fileName, value, nameof(FileName)))
                {
                    if (string.IsNullOrWhiteSpace(_fileName))
                    {
                        IsDirtyByFileName = false;
                        return;
                    }

                    IsDirtyByFileName = true;
                }
            }
        }

        public bool IsDirtyByFileName
        {
            get => _isDirtyByFileName;
            set
            {
                if (SetProperty(ref _isDirtyByFileName, value, nameof(IsDirtyByFileName)))
                {
                    bool isSelected = _isDirtyByFileName ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, FileNameTitle, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Checkbox values have no dirty flag and raise no status update in this part.
        /// </summary>
        public string CheckBoxTitle
        {
            get => _checkBoxTitle;
            set => SetProperty(ref _checkBoxTitle, value, nameof(CheckBoxTitle));
        }

        public bool IsCheckBoxSelected
        {
            get => _isCheckBoxSelected;
            set => SetProperty(ref _isCheckBoxSelected, value, nameof(IsCheckBoxSelected));
        }

        public string CheckBox2Title
        {
            get => _checkBox2Title;
            set => SetProperty(ref _checkBox2Title, value, nameof(CheckBox2Title));
        }

        public bool IsCheckBox2Selected
        {
            get => _isCheckBox2Selected;
            set => SetProperty(ref _isCheckBox2Selected, value, nameof(IsCheckBox2Selected));
        }

        /// <summary>
        /// Label used when the first date range switch is reported.
        /// </summary>
        public string DateTitle
        {
            get => _dateTitle;
            set => SetProperty(ref _dateTitle, value, nameof(DateTitle));
        }

        /// <summary>
        /// Copied into StartDate each time UseDate turns on. Changing it later does not alter a
        /// start date already set.
        /// </summary>
        public DateTime UseDateDefualtStartDate1
        {
            get => _useDateDefualtStartDate1;
            set => SetProperty(ref _useDateDefualtStartDate1, value, nameof(UseDateDefualtStartDate1));
        }

        /// <summary>
        /// Copied into EndDate each time UseDate turns on, before StartDate, so StartDate is
        /// checked against this end.
        /// </summary>
        public DateTime UseDateDefualtEndDate1
        {
            get => _useDateDefualtEndDate1;
            set => SetProperty(ref _useDateDefualtEndDate1, value, nameof(UseDateDefualtEndDate1));
        }

        /// <summary>
        /// Driven only by UseDate at the end of its setter, after the dates are settled.
        /// </summary>
        public bool IsDirtyByUseDate
        {
            get => _isDirtyByUseDate;
            set
            {
                if (SetProperty(ref _isDirtyByUseDate, value, nameof(IsDirtyByUseDate)))
                {
                    bool isSelected = _isDirtyByUseDate ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, DateTitle, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Master switch of the first date range. Each real change resets the limit, lower bound
        /// and both dates.
        /// </summary>
        public bool UseDate
        {
            get => _useDate;
            set
            {
                if (SetProperty(ref _useDate, value, nameof(UseDate)))
                {
                    // Runs only on an actual change, so re-asserting true does not reset dates the
                    // user has edited.
                    if (_useDate)
                    {
                        // Today's start anchors the lower bound, so the bound does not depend on
                        // the current time of day.
                        var startOfToday = DateTime.Now.StartOfDay();

                        // Restores the configured limit that the off branch replaced with
                        // int.MaxValue.
                        SelectableDayRangeMax = SelectableDayRangeMaxOrg;

                        // The two sentinels are excluded because AddDays with roughly ±2^31 days
                        // leaves the DateTime range and throws. Negating int.MinValue also
                        // overflows. Other large limits must still keep the result within range.
                        if (SelectableDayRangeMaxOrg != int.MinValue && SelectableDayRangeMaxOrg != int.MaxValue)
                        {
                            // Example: Org 30 puts DateTimeRangeStart 30 days before today's
                            // start.
                            DateTimeRangeStart = startOfToday.AddDays(-SelectableDayRangeMaxOrg);
                        }
                        else
                        {
                            // With no limit, the lower bound is opened fully.
                            DateTimeRangeStart = DateTime.MinValue;
                        }

                        // EndDate is assigned before StartDate because the StartDate setter
                        // compares against EndDate and may move it. The reverse order would check
                        // the start against the previous end.
                        EndDate = UseDateDefualtEndDate1;
                        StartDate = UseDateDefualtStartDate1;
                    }
                    else
                    {
                        // int.MaxValue is the no-limit marker that StartDate tests for.
                        SelectableDayRangeMax = int.MaxValue;
                        EndDate = DateTime.MinValue;
                        // Because UseDate is already false, the StartDate setter stores default
                        // regardless of this value. Default for DateTime equals DateTime.MinValue.
                        StartDate = DateTime.MinValue;
                    }

                    // Reported last, so any status update sees the dates already settled.
                    IsDirtyByUseDate = _useDate;
                }
            }
        }

        /// <summary>
        /// Each change is forwarded to UseDate, so setting Fixed true also switches the range on
        /// and resets its dates.
        /// </summary>
        public bool UseDateFixed
        {
            get => _useDateFixed;
            set
            {
                if (SetProperty(ref _useDateFixed, value, nameof(UseDateFixed)))
                {
                    // Forwarded only when UseDateFixed itself changed. If UseDate was toggled
                    // separately, re-setting Fixed to the same value does not resync them.
                    UseDate = _useDateFixed;
                }
            }
        }

        /// <summary>
        /// Hiding the range switches it off. Showing it again leaves UseDate off.
        /// </summary>
        public bool UseDateVisible
        {
            get => _useDateVisible;
            set
            {
                if (SetProperty(ref _useDateVisible, value, nameof(UseDateVisible)))
                {
                    // Only the false transition is acted on, so visibility can never turn the
                    // range on.
                    if (_useDateVisible is false)
                    {
                        UseDate = _useDateVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Label used when the second date range switch is reported.
        /// </summary>
        public string Date2Title
        {
            get => _date2Title;
            set => SetProperty(ref _date2Title, value, nameof(Date2Title));
        }

        /// <summary>
        /// Copied into StartDate2 each time UseDate2 turns on.
        /// </summary>
        public DateTime UseDateDefualtStartDate2
        {
            get => _useDateDefualtStartDate2;
            set => SetProperty(ref _useDateDefualtStartDate2, value, nameof(UseDateDefualtStartDate2));
        }

        /// <summary>
        /// Copied into EndDate2 each time UseDate2 turns on, assigned before StartDate2.
        /// </summary>
        public DateTime UseDateDefualtEndDate2
        {
            get => _useDateDefualtEndDate2;
            set => SetProperty(ref _useDateDefualtEndDate2, value, nameof(UseDateDefualtEndDate2));
        }

        /// <summary>
        /// Same reporting rule as IsDirtyByUseDate, under Date2Title.
        /// </summary>
        public bool IsDirtyByUseDate2
        {
            get => _isDirtyByUseDate2;
            set
            {
                if (SetProperty(ref _isDirtyByUseDate2, value, nameof(IsDirtyByUseDate2)))
                {
                    bool isSelected = _isDirtyByUseDate2 ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, Date2Title, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Same on and off steps as UseDate, applied to the second limit, lower bound and dates.
        /// </summary>
        public bool UseDate2
        {
            get => _useDate2;
            set
            {
                if (SetProperty(ref _useDate2, value, nameof(UseDate2)))
                {
                    if (_useDate2)
                    {
                        var startOfToday = DateTime.Now.StartOfDay();

                        SelectableDayRangeMax2 = SelectableDayRangeMax2Org;

                        // Excludes the no-limit sentinels so that AddDays stays within the
                        // DateTime range.
                        if (SelectableDayRangeMax2Org != int.MinValue && SelectableDayRangeMax2Org != int.MaxValue)
                        {
                            DateTimeRangeStart2 = startOfToday.AddDays(-SelectableDayRangeMax2Org);
                        }
                        else
                        {
                            DateTimeRangeStart2 = DateTime.MinValue;
                        }

                        // The end is assigned before the start, in the same order as UseDate.
                        EndDate2 = UseDateDefualtEndDate2;
                        StartDate2 = UseDateDefualtStartDate2;
                    }
                    else
                    {
                        // Marks the second range as unlimited while it is off.
                        SelectableDayRangeMax2 = int.MaxValue;
                        EndDate2 = DateTime.MinValue;
                        StartDate2 = DateTime.MinValue;
                    }

                    IsDirtyByUseDate2 = _useDate2;
                }
            }
        }

        /// <summary>
        /// Forwards each change to UseDate2, as UseDateFixed does for the first range.
        /// </summary>
        public bool UseDate2Fixed
        {
            get => _useDate2Fixed;
            set
            {
                if (SetProperty(ref _useDate2Fixed, value, nameof(UseDate2Fixed)))
                {
                    UseDate2 = _useDate2Fixed;
                }
            }
        }

        /// <summary>
        /// Hiding switches UseDate2 off; showing it does not switch it on.
        /// </summary>
        public bool UseDate2Visible
        {
            get => _useDate2Visible;
            set
            {
                if (SetProperty(ref _useDate2Visible, value, nameof(UseDate2Visible)))
                {
                    if (_useDate2Visible is false)
                    {
                        UseDate2 = _useDate2Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Label used when the third date range switch is reported.
        /// </summary>
        public string Date3Title
        {
            get => _date3Title;
            set => SetProperty(ref _date3Title, value, nameof(Date3Title));
        }

        public DateTime UseDateDefualtStartDate3
        {
            get => _useDateDefualtStartDate3;
            set => SetProperty(ref _useDateDefualtStartDate3, value, nameof(UseDateDefualtStartDate3));
        }

        public DateTime UseDateDefualtEndDate3
        {
            get => _useDateDefualtEndDate3;
            set => SetProperty(ref _useDateDefualtEndDate3, value, nameof(UseDateDefualtEndDate3));
        }

        /// <summary>
        /// Same reporting rule as IsDirtyByUseDate, under Date3Title.
        /// </summary>
        public bool IsDirtyByUseDate3
        {
            get => _isDirtyByUseDate3;
            set
            {
                if (SetProperty(ref _isDirtyByUseDate3, value, nameof(IsDirtyByUseDate3)))
                {
                    bool isSelected = _isDirtyByUseDate3 ? true : false;

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(isSelected, Date3Title, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Same on and off steps as UseDate, applied to the third limit, lower bound and dates.
        /// </summary>
        public bool UseDate3
        {
            get => _useDate3;
            set
            {
                if (SetProperty(ref _useDate3, value, nameof(UseDate3)))
                {
                    if (_useDate3)
                    {
                        var startOfToday = DateTime.Now.StartOfDay();

                        SelectableDayRangeMax3 = SelectableDayRangeMax3Org;

                        // Excludes the no-limit sentinels so that AddDays stays within the
                        // DateTime range.
                        if (SelectableDayRangeMax3Org != int.MinValue && SelectableDayRangeMax3Org != int.MaxValue)
                        {
                            DateTimeRangeStart3 = startOfToday.AddDays(-SelectableDayRangeMax3Org);
                        }
                        else
                        {
                            DateTimeRangeStart3 = DateTime.MinValue;
                        }

                        // The end is assigned before the start, in the same order as UseDate.
                        EndDate3 = UseDateDefualtEndDate3;
                        StartDate3 = UseDateDefualtStartDate3;
                    }
                    else
                    {
                        // Marks the third range as unlimited while it is off.
                        SelectableDayRangeMax3 = int.MaxValue;
                        EndDate3 = DateTime.MinValue;
                        StartDate3 = DateTime.MinValue;
                    }

                    IsDirtyByUseDate3 = _useDate3;
                }
            }
        }

        /// <summary>
        /// Forwards each change to UseDate3.
        /// </summary>
        public bool UseDate3Fixed
        {
            get => _useDate3Fixed;
            set
            {
                if (SetProperty(ref _useDate3Fixed, value, nameof(UseDate3Fixed)))
                {
                    UseDate3 = _useDate3Fixed;
                }
            }
        }

        /// <summary>
        /// Hiding switches UseDate3 off; showing it does not switch it on.
        /// </summary>
        public bool UseDate3Visible
        {
            get => _useDate3Visible;
            set
            {
                if (SetProperty(ref _useDate3Visible, value, nameof(UseDate3Visible)))
                {
                    if (_useDate3Visible is false)
                    {
                        UseDate3 = _useDate3Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Start date of the first range. While UseDate is off it is always forced to default, so a
        /// caller cannot store a date without enabling the range first. When the new start falls
        /// after EndDate, EndDate is moved to the end of the start's day, so the order start ≤
        /// end is kept by moving the end rather than rejecting the start.
        /// </summary>
        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                // This return also skips the IsDirtyByStartDate update at the end of the setter.
                // While the range is off, that flag keeps its last value.
                if (UseDate is false)
                {
                    SetProperty(ref _startDate, default, nameof(StartDate));
                    return;
                }

                // The no-limit case checks only ordering, not span.
                if (SelectableDayRangeMax == int.MaxValue)
                {
                    if (value > EndDate)
                    {
                        // EndDate is moved to the last moment of the new start's day. Example:
                        // end Mar 3 18:00, new start Mar 5 09:00 gives EndDate Mar 5 end of day.
                        // StartDate is stored before EndDate is moved, so an EndDate setter that
                        // checks against StartDate already sees the new value.
                        SetProperty(ref _startDate, value, nameof(StartDate));

                        // 종료일자를 기준으로 '+1' 날짜를 정한다.
                        EndDate = value.EndOfDay();
                    }
                    else
                    {
                        SetProperty(ref _startDate, value, nameof(StartDate));
                    }
                }
                else
                {
                    // TimeSpan.Days counts whole days, truncated toward zero. Example: with limit
                    // 7, end Jan 17 23:59 and start Jan 10 00:00 differ by 7 days 23 hours, giving
                    // Days 7. That is not over 7, so EndDate is kept.
                    var timeDiff = EndDate - value;

                    // A start more than SelectableDayRangeMax days before the end is kept, and
                    // EndDate is clamped to the limit from it. Example: limit 7, end Jan 31, new
                    // start Jan 10 gives 21 > 7, so EndDate becomes Jan 17 end of day.
                    if (SelectableDayRangeMax < timeDiff.Days)
                    {
                        SetProperty(ref _startDate, value, nameof(StartDate));

                        // 종료일자를 기준으로 '+1' 날짜를 정한다.
                        EndDate = value.AddDays(SelectableDayRangeMax).EndOfDay();

                    }
                    else if (value > EndDate)
                    {
                        // With a non-negative limit, this branch is reached only when the start
                        // lies after EndDate, where timeDiff is negative.
                        SetProperty(ref _startDate, value, nameof(StartDate));

                        // 종료일자를 기준으로 '+1' 날짜를 정한다.
                        EndDate = value.EndOfDay();
                    }
                    else
                    {
                        // The start is within the limit and not after EndDate, so EndDate is left
                        // as it is.
                        SetProperty(ref _startDate, value, nameof(StartDate));
                    }
                }

                //startDate는 의도하지 않은 값으로 1970-1-1 00:00:00 이 들어가 비교 조건을 설정함
                if (_startDate > DateTime.UnixEpoch) IsDirtyByStartDate = true;
                else IsDirtyByStartDate = false;
            }
        }

        /// <summary>
        /// Set by StartDate only while UseDate is on. It is true for a start after 1970-01-01
        /// 00:00, and false for that moment or earlier, for example DateTime.MinValue. Its setter
        /// calls no status update.
        /// </summary>
        public bool IsDirtyByStartDate
        {
            get => _isDirtyByStartDate;
            set => SetProperty(ref _isDirtyByStartDate, value, nameof(IsDirtyByStartDate));
        }

        #endregion
    }
}
