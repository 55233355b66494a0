/*
 * Holds one block record as bindable properties: ids, key, names, type, step, three codes,
 * description, fixed loss and division. Each value sits in a private field and is exposed through
 * a property that stores it via the base class's SetProperty. Each value also has its own
 * IsChangedBy flag with a separate field and property. Setting a value never touches its flag, so
 * whatever tracks edits must set and clear the flags itself. Lifecycle overrides forward to the
 * base, and Destroyed runs this object's disposal before the base teardown.
 */
using LanvoRix;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 보안 블록 정보 ViewModel
/// </summary>
public class BlockInfoDtoViewModel : FensaTia.ServiceBaseViewModel
{
    /// <summary>
    /// 구성자
    /// </summary>
    /// <param name="parentViewModel">상위 ViewModel</param>
    public BlockInfoDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // Sets the WhoAmI label this VM reports; every DTO VM class in this namespace sets its own
        // text here.
        WhoAmI = "블록 정보  DTO VM";
    }

    #region  Block Fields
    /// <summary>
    /// Fields come in pairs, a value followed by its IsChangedBy flag. The ints, the double and the
    /// enums start at their default zero value, and the strings start at null except the two names.
    /// </summary>
    private int _blockId;

    private bool _isChangedByBlockId;

    private string _blockKey;

    private bool _isChangedByBlockKey;

    /// <summary>
    /// Both name fields start as the "-----" placeholder, so reading BlockName or BlockDisplayName
    /// before any assignment yields dashes rather than null.
    /// </summary>
    private string _blockName = "-----";

    private bool _isChangedByBlockName;

    private string _blockDisplayName = "-----";

    private bool _isChangedByBlockDisplayName;

    private BlockType _blockType;

    private bool _isChangedByBlockType;

    private BlockStep _blockStep;

    private bool _isChangedByBlockStep;

    private string _block1Code;

    private bool _isChangedByBlock1Code;

    private string _block2Code;

    private bool _isChangedByBlock2Code;

    private string _block3Code;

    private bool _isChangedByBlock3Code;

    private string _blockDesc;

    private bool _isChangedByBlockDesc;

    /// <summary>
    /// Stored as a double with no range or unit check, so whatever value the caller assigns is kept
    /// as is.
    /// </summary>
    private double _fixedLoss;

    private bool _isChangedByFixedLoss;

    private int _divisionId;

    private bool _isChangedByDivisionId;

    private string _divisionName;

    private bool _isChangedByDivisionName;


    #endregion Block Fields


    #region  Block Properties
    public int BlockId
    {
        get => _blockId;
        // Assigning BlockId leaves IsChangedByBlockId unchanged; the same holds for every value
        // and flag pair below.
        set => SetProperty(ref _blockId, value);
    }

    public bool IsChangedByBlockId
    {
        get => _isChangedByBlockId;
        set => SetProperty(ref _isChangedByBlockId, value);
    }

    public string BlockKey
    {
        get => _blockKey;
        set => SetProperty(ref _blockKey, value);
    }

    public bool IsChangedByBlockKey
    {
        get => _isChangedByBlockKey;
        set => SetProperty(ref _isChangedByBlockKey, value);
    }

    public string BlockName
    {
        get => _blockName;
        set => SetProperty(ref _blockName, value);
    }

    public bool IsChangedByBlockName
    {
        get => _isChangedByBlockName;
        set => SetProperty(ref _isChangedByBlockName, value);
    }

    public string BlockDisplayName
    {
        get => _blockDisplayName;
        set => SetProperty(ref _blockDisplayName, value);
    }

    public bool IsChangedByBlockDisplayName
    {
        get => _isChangedByBlockDisplayName;
        set => SetProperty(ref _isChangedByBlockDisplayName, value);
    }

    public BlockType BlockType
    {
        get => _blockType;
        set => SetProperty(ref _blockType, value);
    }

    public bool IsChangedByBlockType
    {
        get => _isChangedByBlockType;
        set => SetProperty(ref _isChangedByBlockType, value);
    }

    public BlockStep BlockStep
    {
        get => _blockStep;
        set => SetProperty(ref _blockStep, value);
    }

    public bool IsChangedByBlockStep
    {
        get => _isChangedByBlockStep;
        set => SetProperty(ref _isChangedByBlockStep, value);
    }

    public string Block1Code
    {
        get => _block1Code;
        set => SetProperty(ref _block1Code, value);
    }

    public bool IsChangedByBlock1Code
    {
        get => _isChangedByBlock1Code;
        set => SetProperty(ref _isChangedByBlock1Code, value);
    }

    public string Block2Code
    {
        get => _block2Code;
        set => SetProperty(ref _block2Code, value);
    }

    public bool IsChangedByBlock2Code
    {
        get => _isChangedByBlock2Code;
        set => SetProperty(ref _isChangedByBlock2Code, value);
    }

    public string Block3Code
    {
        get => _block3Code;
        set => SetProperty(ref _block3Code, value);
    }

    public bool IsChangedByBlock3Code
    {
        get => _isChangedByBlock3Code;
        set => SetProperty(ref _isChangedByBlock3Code, value);
    }

    public string BlockDesc
    {
        get => _blockDesc;
        set => SetProperty(ref _blockDesc, value);
    }

    public bool IsChangedByBlockDesc
    {
        get => _isChangedByBlockDesc;
        set => SetProperty(ref _isChangedByBlockDesc, value);
    }

    public double FixedLoss
    {
        get => _fixedLoss;
        set => SetProperty(ref _fixedLoss, value);
    }

    public bool IsChangedByFixedLoss
    {
        get => _isChangedByFixedLoss;
        set => SetProperty(ref _isChangedByFixedLoss, value);
    }

    public int DivisionId
    {
        get => _divisionId;
        set => SetProperty(ref _divisionId, value);
    }

    public bool IsChangedByDivisionId
    {
        get => _isChangedByDivisionId;
        set => SetProperty(ref _isChangedByDivisionId, value);
    }

    public string DivisionName
    {
        get => _divisionName;
        set => SetProperty(ref _divisionName, value);
    }

    public bool IsChangedByDivisionName
    {
        get => _isChangedByDivisionName;
        set => SetProperty(ref _isChangedByDivisionName, value);
    }

    #endregion Block Properties

    #region VM Common
    /// <summary>
    /// VM을 초기화한다.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Adds nothing to the base initialization. The caller value is forwarded explicitly, so
        // the base receives the original calling member's name rather than this override's.
        base.InitiaizeVM(caller);
        
    }

    /// <summary>
    /// View 초기화및 데이터 Load 후에 실행할 처리
    /// </summary>
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Returns the base task unchanged, passing loadParam and the forwarded caller through; no
        // block data is fetched in this class.
        return base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// 해당 VM이 파괴될 때 하위 VM들의 파괴를 호출한다.
    /// </summary>
    public override void Destroyed()
    {
        // Call Dispose Layer
        Dispose();

        // Call Base Class Destory
        base.Destroyed();
    }
    #endregion VM Common

    #region Dispose
    /// <summary>
    /// 리소스 해제
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The class holds only plain values, strings and enums, so there is nothing of its own to
        // release under this guard.
        if (!disposedValue)
        {
        }

        // Base disposal is called whether or not disposedValue was already set, so any guard
        // against repeated calls lies with the base.
        base.Dispose(disposing);
    }

    #endregion Dispose
}
